/*
 * Times a run with shared static fields: StartTest stamps the start, EndTest stores the elapsed
 * span, and ShowResults displays whatever EndTest last stored.
 */
using System;
using System.Windows.Forms;

namespace Raltanex.WinFormsUtils
{
    /// <summary>
    /// Test utils.Simple measure execution time.
    /// </summary>
    public class TestUtils
    {
        static DateTime StartTime;
        
        static TimeSpan duration;

        public static void StartTest()
        {
            StartTime = DateTime.Now;
        }

        public static TimeSpan EndTest()
        {
            // Without a prior StartTest, StartTime is still DateTime.MinValue, so the span
            // measured runs from that value.
            duration = (DateTime.Now - StartTime);            
            return duration;
        }

        public static void EndTestAndShowresult()
        {
            EndTest();
            ShowResults();
        }

        public static void ShowResults()
        {
            MessageBoxUtils.InfoOk("Trvanie(ms) : " + duration);
        }
      
       
    }
}
