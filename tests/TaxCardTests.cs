using System.IO;
using Aisino.Fwkp.BusinessObject;
using Xunit;

namespace Net05.Tests
{
    public class TaxCardTests
    {
        internal static void WriteCard(params string[] lines)
        {
            CardFile.FileName = Path.Combine(LogTests.NewFolder(), "TaxCard.txt");
            File.WriteAllLines(CardFile.FileName, lines);
        }

        private static TaxCard Open(params string[] lines)
        {
            WriteCard(lines);
            TaxCard card = new TaxCard();
            card.Open();
            return card;
        }

        [Theory]
        [InlineData("retCode=-1111", "CA_1111")]
        [InlineData("retCode=-1112\ncaCode=42", "CA_42")]
        [InlineData("retCode=777777001\ncaCode=43", "CA_43")]
        [InlineData("retCode=5\nsubCode=-1", "TCD_5_ ")]
        [InlineData("retCode=5\nsubCode=2", "TCD_5_2")]
        public void ErrCodeFollowsRetCodeAndSubCode(string card, string errCode)
        {
            Assert.Equal(errCode, Open(card.Split('\n')).ErrCode);
        }

        [Theory]
        [InlineData("110101999999123", "航信培训企业", true)]
        [InlineData("110101999999123", "某某公司", false)]
        [InlineData("110101888888123", "航信培训企业", false)]
        public void IsTrainOnlyForTheTrainingCard(string taxCode, string corpName, bool isTrain)
        {
            Assert.Equal(isTrain, Open("taxCode=" + taxCode, "corpName=" + corpName).IsTrain);
        }
    }
}
