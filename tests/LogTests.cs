using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Net05.Tests
{
    public class LogTests
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void WriteLogAndWriteLogMxAppendBesideTheCheckedPath()
        {
            string folder = NewFolder();
            Log log = new Log();
            log.CheckLog(Path.Combine(folder, "System.Net05.dll"));
            Log.WriteLog("a");
            Log.WriteLog("b");
            log.WriteLogMx("c");
            Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(Path.Combine(folder, "com.txt")));
            Assert.Equal(new[] { "c" }, File.ReadAllLines(Path.Combine(folder, "Log.txt")));
        }

        [Fact]
        public void WriteLogMxWritesNothingWhileMxTxtIsThere()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "mx.txt"), "");
            Log log = new Log();
            log.CheckLog(Path.Combine(folder, "System.Net05.dll"));
            log.WriteLogMx("c");
            Assert.False(File.Exists(Path.Combine(folder, "Log.txt")));
        }

        [Fact]
        public void SetPathSetsThePathOnlyWhenNoneIsSet()
        {
            string first = NewFolder();
            string second = NewFolder();
            typeof(Log).GetField("AssPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "");
            Log log = new Log();
            log.SetPath(Path.Combine(first, "System.Net05.dll"));
            log.SetPath(Path.Combine(second, "System.Net05.dll"));
            Log.WriteLog("a");
            Assert.True(File.Exists(Path.Combine(first, "com.txt")));
            Assert.False(File.Exists(Path.Combine(second, "com.txt")));
        }
    }
}
