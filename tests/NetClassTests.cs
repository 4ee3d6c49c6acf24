using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Aisino.Fwkp.BusinessObject;
using Xunit;

namespace Net05.Tests
{
    public class NetClassTests
    {
        private static Info GetTaxInfo()
        {
            return (Info)new XmlSerializer(typeof(Info)).Deserialize(new StringReader(new NetClass().GetTaxInfo()));
        }

        private static string[] Folders()
        {
            string root = LogTests.NewFolder();
            string fpPath = Path.Combine(root, "fp");
            Directory.CreateDirectory(fpPath);
            return new string[] { fpPath, Path.Combine(root, "bf"), Path.Combine(root, "hx") };
        }

        private static bool Within(int seconds, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(100);
            }
            return done();
        }

        [Fact]
        public void GetTaxInfoFillsEveryFieldAndTheFlagsBothWays()
        {
            TaxCardTests.WriteCard("taxCode=110101999999123", "corpName=航信培训企业", "regionCode=1101", "cardType=tctFuelTax",
                "taxClock=2026-12-11 09:00:00", "repDate=2026-12-11 09:00:00", "lastRepDate=2026-11-15 08:30:00",
                "lockDate=2026-12-01 00:00:00", "invCount=0", "authInfo=0:2:51", "lockInfo=L2027");
            Info info = GetTaxInfo();
            Assert.Equal("110101999999123", info.TaxNo);
            Assert.Equal("航信培训企业", info.CompanyName);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { info.IsInvEmpty, info.IsRepReached, info.IsLockReached });
            Assert.Equal("0:2:51", info.InvSQInfo);
            Assert.Equal("2026-11-15 08:30:00", info.LastRepDate);
            Assert.Equal("2026-12-11 09:00:00", info.LocalTime);
            Assert.Equal("2026-12-11 09:00:00", info.RepDate);
            Assert.Equal("L2027", info.JGXX);
            Assert.Equal("1101", info.RegionCode);
            Assert.Equal("1", info.CpyBz);

            TaxCardTests.WriteCard("taxClock=2026-12-11 09:00:00", "repDate=2026-12-11 09:00:01", "lockDate=2027-01-01 00:00:00",
                "invCount=3", "cardType=tctAddedTax");
            info = GetTaxInfo();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { info.IsInvEmpty, info.IsRepReached, info.IsLockReached });
            Assert.Equal("0", info.CpyBz);
        }

        [Fact]
        public void GetTaxInfoWithoutACardFileReturnsTheError()
        {
            CardFile.FileName = Path.Combine(LogTests.NewFolder(), "TaxCard.txt");
            Assert.Contains(CardFile.FileName, new NetClass().GetTaxInfo());
        }

        [Fact]
        public void ImportPassIssuesWritesBackAndBacksUp()
        {
            string[] folders = Folders();
            File.WriteAllText(Path.Combine(folders[0], "A1.xml"), "doc 1");
            File.WriteAllText(Path.Combine(folders[0], "A2.xml"), "doc 2");
            File.WriteAllText(Path.Combine(folders[0], "E.xml"), "");
            NetClass net = new NetClass();
            Assert.Equal("0", net.ResponseW("2", "Z", folders[0], folders[1], folders[2], "60", false));

            string[] answers = net.StartSingleImport("2").Split(new[] { "\r\n" }, StringSplitOptions.None);
            Array.Sort(answers);
            Assert.Matches(@"^A1,2,Z,\d{8}$", answers[0]);
            Assert.Matches(@"^A2,2,Z,\d{8}$", answers[1]);
            Assert.NotEqual(answers[0].Substring(7), answers[1].Substring(7));
            Assert.Contains("E.xml", answers[2]);
            Assert.Empty(Directory.GetFiles(folders[0]));
            Assert.Equal("doc 1", File.ReadAllText(Path.Combine(folders[1], "A1.xml")));
            Assert.Equal(3, Directory.GetFiles(folders[1]).Length);
            Assert.Equal(new[] { answers[0], answers[2], "" }, net.ResponseWr(new[] { "A1.xml", "E.xml", "X.xml" }));

            File.WriteAllText(Path.Combine(folders[0], "A3.xml"), "doc 3");
            Assert.Matches(@"^A3,2,Z,\d{8}$", net.ResponseWri());

            Directory.Delete(folders[1], true);
            File.WriteAllText(Path.Combine(folders[0], "A4.xml"), "doc 4");
            Assert.Contains("A4.xml", net.StartSingleImport("2"));
            Assert.True(File.Exists(Path.Combine(folders[0], "A4.xml")));
            Directory.CreateDirectory(folders[1]);
            Assert.Matches(@"^A4,2,Z,\d{8}$", net.StartSingleImport("2"));
        }

        [Fact]
        public void UnsetTypesAndRefusedSettingsAreErrors()
        {
            string[] folders = Folders();
            NetClass net = new NetClass();
            Assert.NotEqual("0", net.SetAutoImport("2", new[] { "Z", Path.Combine(folders[0], "none"), folders[1], folders[2], "5" }));
            Assert.NotEqual("0", net.SetAutoImport("2", new[] { "Z", folders[0], folders[1], folders[2], "0" }));
            Assert.NotEqual("0", net.SetAutoImport("2", new[] { "Z", folders[0], folders[1], folders[2], "x" }));
            Assert.False(Directory.Exists(folders[1]));
            Assert.Equal("fplx is not set: 2", net.StartSingleImport("2"));
            Assert.Equal("fplx is not set: 2", net.StartAutoImport("2"));
        }

        [Fact]
        public void AutoImportRunsUntilExit()
        {
            string[] common = Folders();
            string[] electronic = Folders();
            NetClass net = new NetClass();
            Assert.Equal("0", net.Respon(new[] { "2", "Z", common[0], common[1], common[2], "1" }));
            Assert.Equal("0", net.SetAutoImport("51", new[] { "Z", electronic[0], electronic[1], electronic[2], "1" }));
            Assert.Equal("0", net.MonitorDzFp());
            File.WriteAllText(Path.Combine(common[0], "C1.xml"), "doc");
            File.WriteAllText(Path.Combine(electronic[0], "D1.xml"), "doc");
            Assert.True(Within(5, () => File.Exists(Path.Combine(common[1], "C1.xml")) && File.Exists(Path.Combine(electronic[1], "D1.xml"))));

            Assert.Equal("0", net.ExitAutoImport());
            File.WriteAllText(Path.Combine(common[0], "C2.xml"), "doc");
            Thread.Sleep(2500);
            Assert.True(File.Exists(Path.Combine(common[0], "C2.xml")));

            net.Response();
            Assert.True(Within(5, () => File.Exists(Path.Combine(common[1], "C2.xml"))));
            net.ExitAutoImport();
        }

        [Fact]
        public void MoveSKeepsACopyAtPwAndFailsOnAMissingFile()
        {
            string folder = LogTests.NewFolder();
            string pa = Path.Combine(folder, "a.xml");
            string pb = Path.Combine(folder, "b.xml");
            string pw = Path.Combine(folder, "w.xml");
            File.WriteAllText(pa, "new");
            File.WriteAllText(pb, "old");
            NetClass net = new NetClass();
            Assert.True(net.MoveS(pa, pb, pw));
            Assert.False(File.Exists(pa));
            Assert.Equal("new", File.ReadAllText(pb));
            Assert.Equal("new", File.ReadAllText(pw));
            Assert.False(net.MoveS(pa, pb, null));
        }
    }
}
