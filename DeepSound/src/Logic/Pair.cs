/*
 * Holds two values of any types that the constructor sets once, after which they can only be read.
 */
namespace DeepSound.Logic
{
    public class Pair<TFirst, TSecond>
    {
        public TFirst FirstObject { get; private set; }
        public TSecond SecondObject { get; private set; }

        public Pair(TFirst firstObject, TSecond secondObject)
        {
            FirstObject = firstObject;
            SecondObject = secondObject;
        }
    }
}
