namespace Net05
{
    public class Info
    {
        private string taxNo;
        private int isInvEmpty;
        private int isRepReached;
        private int isLockReached;
        private string invSqInfo;
        private string companyName;
        private string lastRepDate;
        private string localTime;
        private string repDate;
        private string jgxx;
        private string regionCode;
        private string cpyBz;


        public string TaxNo
        {
            get => taxNo;
            set => taxNo = value;
        }

        public int IsInvEmpty
        {
            get => isInvEmpty;
            set => isInvEmpty = value;
        }

        public int IsRepReached
        {
            get => isRepReached;
            set => isRepReached = value;
        }

        public int IsLockReached
        {
            get => isLockReached;
            set => isLockReached = value;
        }

        public string InvSQInfo
        {
            get => invSqInfo;
            set => invSqInfo = value;
        }

        public string CompanyName
        {
            get => companyName;
            set => companyName = value;
        }

        public string LastRepDate
        {
            get => lastRepDate;
            set => lastRepDate = value;
        }

        public string LocalTime
        {
            get => localTime;
            set => localTime = value;
        }

        public string RepDate
        {
            get => repDate;
            set => repDate = value;
        }

        public string JGXX
        {
            get => jgxx;
            set => jgxx = value;
        }

        public string RegionCode
        {
            get => regionCode;
            set => regionCode = value;
        }

        public string CpyBz
        {
            get => cpyBz;
            set => cpyBz = value;
        }
    }

}
