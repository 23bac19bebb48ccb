/*
 * One memo per test and system pair; an empty TestGroup or RegEx adds no condition.
 */
namespace BrimeTor.TestsReporter.Parsers
{
    public class MemoRecord
    {
        public string TestName;
        public string TestGroup;
        public string SystemNameWithVersion;
        public string RegEx;
        public string Memo;
    }
}
