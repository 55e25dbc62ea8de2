/*
 * Integration tests for the main window and its settings dialog. Each test gets a new temporary
 * folder and a shown GuiF, resets the saved user settings, clicks buttons and passes handler
 * functions to Ui.Run for the forms that open. The tests then check the coder fields, the output
 * label and the reloaded Settings. A handler of type Func<Form, Action> returns null for a form it
 * does not handle, and otherwise returns the action to run on that form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeepSound;
using DeepSound.Logic;
using DeepSound.Properties;
using Xunit;

namespace Tests
{
    public class DeepSoundTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder, and
        /// Dispose deletes it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly GuiF gui = new GuiF();

        public DeepSoundTests()
        {
            Directory.CreateDirectory(folder);
            // Every test writes to the same user-scoped settings store, so the defaults are saved
            // again first; later assertions compare against them (an empty path and en-US).
            SaveDefaults();
            gui.Show();
        }

        /// <summary>
        /// Saves the default values. Under Mono, Reset before the first read leaves an earlier
        /// run's saved values in place.
        /// </summary>
        static void SaveDefaults()
        {
            Settings.Default.OutputPath = "";
            Settings.Default.EncodeQuality = (int)WawCoder.EncodeModes.NormalQuality;
            Settings.Default.CurrentLanguage = "en-US";
            Settings.Default.CurrentOutputFileTypeIndex = 0;
            Settings.Default.Save();
        }

        public void Dispose()
        {
            gui.Dispose();
            Directory.Delete(folder, true);
        }

        static void Click(Control form, string button)
        {
            Ui.Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Declines any form for which Ui.Press("Open") gives null; for other forms it types the
        /// path into the focused control and then runs that Open action.
        /// </summary>
        static Func<Form, Action> ChooseFile(string path)
        {
            return form =>
            {
                var open = Ui.Press("Open")(form);
                if (open == null) return null;
                return () =>
                {
                    form.ActiveControl.Text = path;
                    open();
                };
            };
        }

        /// <summary>
        /// Handles only SettingsForm: it fills every field with values that differ from the
        /// defaults, picks format index 1 and sk-SK, and then presses OK.
        /// </summary>
        static Func<Form, Action> FillSettings(string output, bool encrypt, string password)
        {
            return form =>
            {
                if (!(form is SettingsForm)) return null;
                return () =>
                {
                    Ui.Get<TextBox>(form, "txbOutput").Text = output;
                    Ui.Get<CheckBox>(form, "chBPass").Checked = encrypt;
                    Ui.Get<TextBox>(form, "txbPass").Text = password;
                    Ui.Get<RadioButton>(form, "rdBtnQualityHigh").Checked = true;
                    Ui.Get<ComboBox>(form, "cbOutputFormat").SelectedIndex = 1;
                    Ui.Get<ComboBox>(form, "cbLanguage").SelectedValue = "sk-SK";
                    Click(form, "btnOk");
                };
            };
        }

        [Fact]
        public void OkAppliesTheSettingsToTheCoderAndSavesThem()
        {
            // An empty file is enough because AudioFile keeps only the file name.
            File.WriteAllText(Path.Combine(folder, "song.mp3"), "");
            // The carrier dialog opens first and ChooseFile answers it, then FillSettings answers
            // the settings dialog.
            var pending = Ui.Run(() =>
            {
                Click(gui, "btnCarrier");
                Click(gui, "btnSettings");
            }, ChooseFile(Path.Combine(folder, "song.mp3")), FillSettings(folder, true, "secret"));

            Assert.Empty(pending);
            Assert.Equal("song.mp3", gui.coder.BaseFile.FileName);
            Assert.Equal("secret", gui.coder.Key);
            Assert.True(gui.coder.Encrypt);
            Assert.Equal(WawCoder.EncodeModes.HiQuality, gui.coder.EncodeQualityMode);
            // The output path joins the chosen folder, the carrier's base name and the extension
            // of format 1: folder, song and .flac.
            Assert.Equal(Path.Combine(folder, "song.flac"), gui.coder.EncoderOutputFilePath);
            // btnSettings_Click copies the coder's path into the label after the dialog has
            // closed.
            Assert.Equal(gui.coder.EncoderOutputFilePath, Ui.Get<Label>(gui, "lblOutputFile").Text);

            // Reload reads the store again, so the checks see what OK saved and not only the
            // values held in memory.
            Settings.Default.Reload();
            Assert.Equal(folder, Settings.Default.OutputPath);
            Assert.Equal((int)WawCoder.EncodeModes.HiQuality, Settings.Default.EncodeQuality);
            Assert.Equal("sk-SK", Settings.Default.CurrentLanguage);
            Assert.Equal(1, Settings.Default.CurrentOutputFileTypeIndex);
        }

        /// <summary>
        /// Refused cases: encryption on with an empty password, and encryption off with an output
        /// folder that does not exist.
        /// </summary>
        [Theory]
        [InlineData(true, "")]
        [InlineData(false, "none")]
        public void RefusedOkAppliesNothing(bool encrypt, string outputFolder)
        {
            // Path.Combine(folder, "") gives the existing folder itself, so the first case is
            // refused only because the password is empty; Ui.Press("OK") is the handler for the
            // form that follows.
            var pending = Ui.Run(() => Click(gui, "btnSettings"), FillSettings(Path.Combine(folder, outputFolder), encrypt, ""), Ui.Press("OK"));

            Assert.Empty(pending);
            // Nothing reaches the coder or the store: Encrypt stays false, the path stays null,
            // and the reload gives back the SaveDefaults values.
            Assert.False(gui.coder.Encrypt);
            Assert.Null(gui.coder.EncoderOutputFilePath);
            Settings.Default.Reload();
            Assert.Equal("", Settings.Default.OutputPath);
            Assert.Equal("en-US", Settings.Default.CurrentLanguage);
        }

        [Fact]
        public void TheDialogShowsTheSavedValuesAgain()
        {
            Settings.Default.OutputPath = folder;
            Settings.Default.EncodeQuality = (int)WawCoder.EncodeModes.LowQuality;
            Settings.Default.CurrentOutputFileTypeIndex = 1;
            Settings.Default.CurrentLanguage = "sk-SK";
            Settings.Default.Save();
            // The values are saved and reloaded before the dialog opens, so the dialog has to take
            // them from the store.
            Settings.Default.Reload();
            string output = null, format = null, language = null;
            bool low = false;

            // The handler reads the fields and closes with Cancel, so nothing is applied and the
            // coder path stays null.
            Ui.Run(() => Click(gui, "btnSettings"), form => !(form is SettingsForm) ? null : (Action)(() =>
            {
                output = Ui.Get<TextBox>(form, "txbOutput").Text;
                low = Ui.Get<RadioButton>(form, "rdBtnQualityLow").Checked;
                format = Ui.Get<ComboBox>(form, "cbOutputFormat").SelectedValue.ToString();
                language = Ui.Get<ComboBox>(form, "cbLanguage").SelectedValue.ToString();
                Click(form, "btnCancel");
            }));

            Assert.Equal(folder, output);
            Assert.True(low);
            // Saved index 1 appears as the format value flac.
            Assert.Equal("flac", format);
            Assert.Equal("sk-SK", language);
            Assert.Null(gui.coder.EncoderOutputFilePath);
        }

        [Fact]
        public void TheSavedLanguagePicksTheSlovakTexts()
        {
            // The language is only saved here; Main turns it into the UI culture when it starts.
            Settings.Default.CurrentLanguage = "sk-SK";
            Settings.Default.Save();
            // Main changes this thread's UI culture, so the original culture is kept and restored
            // after the run.
            var culture = Thread.CurrentThread.CurrentUICulture;
            string main = null, dialog = null;

            // Starts Program.Main through the entry point; its new GuiF is told apart from the
            // test's own gui by reference.
            var pending = Ui.Run(() => typeof(GuiF).Assembly.EntryPoint.Invoke(null, null),
                form => !(form is GuiF) || form == gui ? null : (Action)(() =>
                {
                    main = form.Text + "|" + Ui.Get<Button>(form, "btnSettings").Text;
                    Click(form, "btnSettings");
                }),
                form => !(form is SettingsForm) ? null : (Action)(() =>
                {
                    dialog = form.Text + "|" + Ui.Get<Label>(form, "lblPass").Text;
                    Click(form, "btnCancel");
                }),
                form => !(form is GuiF) || form == gui ? null : (Action)form.Close);
            Thread.CurrentThread.CurrentUICulture = culture;

            Assert.Empty(pending);
            Assert.Equal("DeepSound|Nastavenia...", main);
            Assert.Equal("Nastavenia|Heslo:", dialog);
        }
    }
}
