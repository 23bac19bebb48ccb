namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// Hands out 1, 2, 3, and so on. Index 0 is never returned, and Clear restarts numbering at 1.
    /// </summary>
    public class TestIndexProvider
    {
        int lastUsedIndex;

        public TestIndexProvider()
        {
            lastUsedIndex = 0;
        }

        public void Clear()
        {
            lastUsedIndex = 0;
        }

        public int GetNewIndex()
        {
            lastUsedIndex++;
            return lastUsedIndex;
        }

        /// <summary>
        /// Numbering goes on after the given index.
        /// </summary>
        public void SetIndex(int index)
        {
            lastUsedIndex = index;
        }
    }
}
