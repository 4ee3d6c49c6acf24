using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using Aisino.Fwkp.BusinessObject;

namespace Net05
{
    [ComVisible(true), Guid("04C88609-CCF5-4ADA-ABF4-22468933298A"), ClassInterface(ClassInterfaceType.None)]
    public class NetClass : INetClass
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly Log log = new Log();
        // fplx -> {zyFplx, fpPath, bfPath, hxPath, inter}
        private readonly Dictionary<string, string[]> imports = new Dictionary<string, string[]>();
        private readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

        public NetClass()
        {
            this.log.CheckLog(typeof(NetClass).Assembly.Location);
        }

        private void Call(string method, params string[] args)
        {
            Log.WriteLog(DateTime.Now.ToString(DateFormat) + " " + method + " " + string.Join(" ", args));
        }

        private string Error(string method, Exception ex)
        {
            this.log.WriteLogMx(DateTime.Now.ToString(DateFormat) + " " + method + " " + ex.Message);
            return ex.Message;
        }

        public string GetTaxInfo()
        {
            this.Call("GetTaxInfo");
            try
            {
                TaxCard card = new TaxCard();
                card.Open();
                Info info = new Info();
                info.TaxNo = card.TaxCode;
                info.CompanyName = card.CorpName;
                info.IsInvEmpty = card.InvCount == 0 ? 1 : 0;
                info.IsRepReached = card.TaxClock >= card.RepDate ? 1 : 0;
                info.IsLockReached = card.TaxClock >= card.LockDate ? 1 : 0;
                info.InvSQInfo = card.AuthInfo;
                info.LastRepDate = card.LastRepDate.ToString(DateFormat, CultureInfo.InvariantCulture);
                info.LocalTime = card.TaxClock.ToString(DateFormat, CultureInfo.InvariantCulture);
                info.RepDate = card.RepDate.ToString(DateFormat, CultureInfo.InvariantCulture);
                info.JGXX = card.LockInfo;
                info.RegionCode = card.RegionCode;
                info.CpyBz = card.CardType == CTaxCardType.tctFuelTax ? "1" : "0";
                StringWriter writer = new StringWriter();
                new XmlSerializer(typeof(Info)).Serialize(writer, info);
                return writer.ToString();
            }
            catch (Exception ex)
            {
                return this.Error("GetTaxInfo", ex);
            }
        }

        public string SetAutoImport(string fplx, string[] para)
        {
            this.Call("SetAutoImport", fplx, string.Join(",", para));
            int inter;
            if (!Directory.Exists(para[1]))
            {
                return "fpPath is not a folder: " + para[1];
            }
            if (!int.TryParse(para[4], out inter) || inter <= 0)
            {
                return "inter is not a whole number above 0: " + para[4];
            }
            try
            {
                Directory.CreateDirectory(para[2]);
                Directory.CreateDirectory(para[3]);
            }
            catch (Exception ex)
            {
                return this.Error("SetAutoImport", ex);
            }
            this.imports[fplx] = para;
            return "0";
        }

        public string ResponseW(string fplx, string zyFplx, string fpPath, string bfPath, string hxPath, string inter, bool isStart = true)
        {
            this.Call("ResponseW", fplx, zyFplx, fpPath, bfPath, hxPath, inter, isStart.ToString());
            string result = this.SetAutoImport(fplx, new string[] { zyFplx, fpPath, bfPath, hxPath, inter });
            if (isStart && result == "0")
            {
                result = this.StartAutoImport(fplx);
            }
            return result;
        }

        public string Respon(string[] paras)
        {
            this.Call("Respon", paras);
            return this.ResponseW(paras[0], paras[1], paras[2], paras[3], paras[4], paras[5], true);
        }

        private string Pass(string fplx, string[] para)
        {
            List<string> answers = new List<string>();
            lock (para)
            {
                try
                {
                    foreach (string file in Directory.GetFiles(para[1]))
                    {
                        string name = Path.GetFileName(file);
                        string answer;
                        try
                        {
                            // a document that cannot leave fpPath is not issued, or every pass would issue it again
                            if (!this.MoveS(file, Path.Combine(para[2], name), null))
                            {
                                throw new IOException("cannot move to bfPath: " + file);
                            }
                            answer = Invoicing.Import(fplx, para[0], Path.Combine(para[2], name));
                            this.log.WriteLogMx(DateTime.Now.ToString(DateFormat) + " Import " + file + " " + answer);
                        }
                        catch (Exception ex)
                        {
                            answer = this.Error("Import", ex);
                        }
                        File.WriteAllText(Path.Combine(para[3], name), answer);
                        answers.Add(answer);
                    }
                }
                catch (Exception ex)
                {
                    answers.Add(this.Error("StartSingleImport", ex));
                }
            }
            return string.Join("\r\n", answers);
        }

        public string StartSingleImport(string fplx)
        {
            this.Call("StartSingleImport", fplx);
            string[] para;
            if (!this.imports.TryGetValue(fplx, out para))
            {
                return "fplx is not set: " + fplx;
            }
            return this.Pass(fplx, para);
        }

        public string StartAutoImport(string fplx)
        {
            this.Call("StartAutoImport", fplx);
            string[] para;
            if (!this.imports.TryGetValue(fplx, out para))
            {
                return "fplx is not set: " + fplx;
            }
            Timer timer;
            if (this.timers.TryGetValue(fplx, out timer))
            {
                timer.Dispose();
            }
            this.timers[fplx] = new Timer(state => this.Pass(fplx, para), null, 0, int.Parse(para[4]) * 1000);
            return "0";
        }

        public string ExitAutoImport()
        {
            this.Call("ExitAutoImport");
            foreach (Timer timer in this.timers.Values)
            {
                timer.Dispose();
            }
            this.timers.Clear();
            return "0";
        }

        public void Response()
        {
            this.Call("Response");
            foreach (string fplx in this.imports.Keys)
            {
                this.StartAutoImport(fplx);
            }
        }

        public string ResponseWri()
        {
            this.Call("ResponseWri");
            List<string> answers = new List<string>();
            foreach (string fplx in this.imports.Keys)
            {
                answers.Add(this.StartSingleImport(fplx));
            }
            return string.Join("\r\n", answers);
        }

        public string[] ResponseWr(string[] MwQuery)
        {
            this.Call("ResponseWr", MwQuery);
            string[] answers = new string[MwQuery.Length];
            for (int i = 0; i < MwQuery.Length; i++)
            {
                answers[i] = "";
                foreach (string[] para in this.imports.Values)
                {
                    string file = Path.Combine(para[3], MwQuery[i]);
                    if (File.Exists(file))
                    {
                        answers[i] = File.ReadAllText(file);
                    }
                }
            }
            return answers;
        }

        public bool MoveS(string pa, string pb, string pw)
        {
            this.Call("MoveS", pa, pb, pw);
            try
            {
                if (!string.IsNullOrEmpty(pw))
                {
                    File.Copy(pa, pw, true);
                }
                if (File.Exists(pb))
                {
                    File.Delete(pb);
                }
                File.Move(pa, pb);
                return true;
            }
            catch (Exception ex)
            {
                this.Error("MoveS", ex);
                return false;
            }
        }

        public string MonitorDzFp()
        {
            this.Call("MonitorDzFp");
            return this.StartAutoImport(new TaxCard().InvEleKindCode.ToString());
        }
    }
}
