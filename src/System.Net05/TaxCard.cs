using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Aisino.Fwkp.BusinessObject;

namespace Net05
{
    public class TaxCard
    {
        public TaxCard()
        {

        }
        public event CustomMsgBox CustomMessageBox;

        public void Open()
        {
            this.settings = CardFile.Read();
            foreach (KeyValuePair<string, string> setting in this.settings)
            {
                FieldInfo field = typeof(TaxCard).GetField(setting.Key, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field == null)
                {
                    continue;
                }
                if (field.FieldType == typeof(DateTime))
                {
                    field.SetValue(this, DateTime.Parse(setting.Value, CultureInfo.InvariantCulture));
                }
                else if (field.FieldType.IsEnum)
                {
                    field.SetValue(this, Enum.Parse(field.FieldType, setting.Value));
                }
                else
                {
                    field.SetValue(this, Convert.ChangeType(setting.Value, field.FieldType, CultureInfo.InvariantCulture));
                }
            }
        }



        private bool reservedFlag;
        private bool isLargeStorage;
        private bool isLargeInvDetail;
        private bool easyLevy;
        private bool auxFlag;
        private bool isTaxOpen;
        private bool extraFlag;
        private bool booleanValue;
        private bool spareFlag;
        internal bool internalFlag = false;
        private byte[] buffer;
        public delegate bool CustomMsgBox(string retCode);

        private CTaxCardType cardType;
        private DateTime baseDate;
        private DateTime issueDate;
        private DateTime cardBeginDate;
        private DateTime lockDate;
        private DateTime lastRepDate;
        private DateTime taxClock;
        private DateTime repDate;
        private DateTime spareDate;
        private Dictionary<string, string> settings;
        public event EventHandler ChangeDateEvent;
        private IntPtr handle;
        private int limit;
        private int count;
        private int machine;
        private int invCount;
        internal int retCode;
        internal int subCode;
        private int caCode;
        private long totalValue;
        private long usedValue;
        private long restValue;
        private static readonly object syncRoot = new object();
        private static readonly object cardLock = new object();
        private static readonly object invLock = new object();
        private string cardName;
        private string subSoftVersion;
        private string telephone;
        private string corpCode;
        private string compressCode;
        private string regType;
        private string corpAgent;
        private string cipherVersion;
        private string deviceInfo;
        private string deviceNo;
        private string regionCode;
        private string softVersion;
        private string dzfpFlag;
        private string reserve;
        private string fxsjJdc;
        private string fxsjDz;
        private string fxsjJt;
        private string oldTaxCode;
        private string issuer;
        private string orgCode;
        private string userName;
        private string cardVersion;
        private string machineNo;
        private string cardEffectDate;
        private string lockInfo;
        private string invTypes;
        private string authInfo;
        private string slvInfo;
        private string extendInfo;
        private string certPassWord;
        private string cardNo;
        private string taxCode;
        private string corpName;
        private string bankAccount;
        private string address;
        private static TaxCard instance;

        private ulong[] valueTable;
        private string stringValue;

        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        public string AuthInfo
        {
            get
            {
                return this.authInfo;
            }
        }

        public string BankAccount
        {
            get
            {
                return this.bankAccount;
            }
            set
            {
                this.bankAccount = value;
            }
        }

        public bool Boolean_0
        {
            get
            {
                return this.booleanValue;
            }
        }

        public DateTime CardBeginDate
        {
            get
            {
                return this.cardBeginDate;
            }
        }

        public string CardEffectDate
        {
            get
            {
                return this.cardEffectDate;
            }
        }

        public CTaxCardType CardType
        {
            get
            {
                return this.cardType;
            }
        }

        public string CertPassWord
        {
            get
            {
                return this.certPassWord;
            }
        }

        public string CipherVersion
        {
            get
            {
                return this.cipherVersion;
            }
        }

        public string CompressCode
        {
            get
            {
                return this.compressCode;
            }
            set
            {
                this.compressCode = value;
            }
        }

        public string CorpAgent
        {
            get
            {
                return this.corpAgent;
            }
        }

        public string CorpCode
        {
            get
            {
                return this.corpCode;
            }
        }

        public string CorpName
        {
            get
            {
                return this.corpName;
            }
        }

        public string DZFPFlag
        {
            get
            {
                return this.dzfpFlag;
            }
            set
            {
                this.dzfpFlag = value;
            }
        }

        public bool EasyLevy
        {
            get
            {
                return this.easyLevy;
            }
        }

        public string ErrCode
        {
            get
            {
                if (this.retCode == -1111)
                {
                    return "CA_" + Math.Abs(this.retCode);
                }
                if (this.retCode == -1112)
                {
                    return "CA_" + this.caCode;
                }
                if (this.retCode.ToString().StartsWith("777777"))
                {
                    return "CA_" + this.caCode;
                }
                if (this.subCode != -1)
                {
                    return "TCD_" + this.retCode + "_" + this.subCode;
                }
                return "TCD_" + this.retCode + "_" + " ";
            }
        }

        public string FXSJDZ
        {
            get
            {
                return this.fxsjDz;
            }
        }

        public string FXSJJDC
        {
            get
            {
                return this.fxsjJdc;
            }
        }

        public string FXSJJT
        {
            get
            {
                return this.fxsjJt;
            }
        }

        public int InvCount
        {
            get
            {
                return this.invCount;
            }
        }

        public int InvEleKindCode
        {
            get
            {
                return 51;
            }
        }

        public bool IsLargeInvDetail
        {
            get
            {
                return this.isLargeInvDetail;
            }
        }

        public bool IsLargeStorage
        {
            get
            {
                return this.isLargeStorage;
            }
        }

        public bool IsTaxOpen
        {
            get
            {
                return this.isTaxOpen;
            }
        }

        public bool IsTrain
        {
            get
            {
                return ((this.taxCode.Length >= 12) && (this.taxCode.Substring(6, 6) == "999999")) && (this.corpName == "航信培训企业");
            }
        }

        public bool IsUseCert
        {
            get
            {
                return true;
            }
        }

        public DateTime LastRepDate
        {
            get
            {
                return this.lastRepDate;
            }
        }

        public int LastRepDateMonth
        {
            get
            {
                return this.lastRepDate.Month;
            }
        }

        public int LastRepDateYear
        {
            get
            {
                return this.lastRepDate.Year;
            }
        }

        public DateTime LockDate
        {
            get
            {
                return this.lockDate;
            }
        }

        public string LockInfo
        {
            get
            {
                return this.lockInfo;
            }
        }

        public int Machine
        {
            get
            {
                return this.machine;
            }
        }

        public string OldTaxCode
        {
            get
            {
                return this.oldTaxCode;
            }
        }

        public string RegionCode
        {
            get
            {
                return this.regionCode;
            }
        }

        public string RegType
        {
            get
            {
                return this.regType;
            }
        }

        public DateTime RepDate
        {
            get
            {
                return this.repDate;
            }
        }

        public string Reserve
        {
            get
            {
                return this.reserve;
            }
            set
            {
                this.reserve = value;
            }
        }

        public int RetCode
        {
            get
            {
                return this.retCode;
            }
            set
            {
                this.retCode = value;
            }
        }

        public string SoftVersion
        {
            get
            {
                return this.softVersion;
            }
            set
            {
                this.softVersion = value;
            }
        }

        public string String_0
        {
            get => stringValue;
            set => stringValue = value;
        }

        public string SubSoftVersion
        {
            get
            {
                return this.subSoftVersion;
            }
            set
            {
                this.subSoftVersion = value;
            }
        }

        public int SysMonth
        {
            get
            {
                return this.taxClock.Month;
            }
        }

        public int SysYear
        {
            get
            {
                return this.taxClock.Year;
            }
        }

        public DateTime TaxClock
        {
            get
            {
                return this.taxClock;
            }
        }

        public string TaxCode
        {
            get
            {
                return this.taxCode;
            }
        }

        public int TaxDay
        {
            get
            {
                return this.repDate.Day;
            }
        }

        public string Telephone
        {
            get
            {
                return this.telephone;
            }
            set
            {
                this.telephone = value;
            }
        }
    }

    public enum CTaxCardType
    {
        tctAddedTax = 0,
        tctFuelTax = 1,
        tctWasteOld = 2,
        tctAgentInv = 3,
        tctBizCommerce = 4,
        tctCommonInv = 5,
        tctMultiInv = 6,
        tctOtherInv = 7
    }

    [ComVisible(true), Guid("A6E70B5E-22E5-4127-BEF0-DC2692953A2C")]
    public interface INetClass
    {
        string Respon(string[] paras);
        /// <summary>
        /// 监听接口
        /// </summary>
        void Response();
        /// <summary>
        /// 获取税盘信息接口
        /// </summary>
        string GetTaxInfo();
        string ResponseW(string fplx, string zyFplx, string fpPath, string bfPath, string hxPath,string inter,bool isStart=true);
        string[] ResponseWr(string[] MwQuery);
        string StartAutoImport(string fplx);
        string StartSingleImport(string fplx);


        string ResponseWri();
        string ExitAutoImport();

        bool MoveS(String pa, String pb, String pw);
        string SetAutoImport(string fplx, string[] para);
        string MonitorDzFp();
    }
}
