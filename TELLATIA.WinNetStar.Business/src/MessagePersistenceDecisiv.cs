/*
 * Writes request, response and token text to a per-day folder under local application data and
 * prunes old entries. The constructor builds today's folder and deletes files and subfolders older
 * than 30 days. Each Write method then builds a file name from that folder, an optional contract
 * name and one timestamp fixed when the instance was created.
 */
using System;
using System.IO;

namespace TELLATIA.WinNetStar.Business
{
    public class MessagePersistenceDecisiv
    {
        private string APPPATH = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\Decisiv\";
        private string TODAYPATH = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\Decisiv\" + DateTime.Today.ToString("yyyy-MM-dd") + @"\";
        /// <summary>
        /// Taken once per instance as twelve digits in yyMMddHHmmss form. Writes of the same kind
        /// and contract from one instance share a name, so a later one replaces the earlier file.
        /// </summary>
        private string TransactionTime = DateTime.Now.ToString("yyMMddHHmmss");

        public MessagePersistenceDecisiv()
        {
            CreateDecisivDirectory();
        }

        private void CreateDecisivDirectory()
        {
            try
            {
                // Today's folder is created first, so its fresh creation time keeps it out of the
                // pruning below.
                if (!Directory.Exists(TODAYPATH))
                {
                    Directory.CreateDirectory(TODAYPATH);
                }

                var dir = new DirectoryInfo(APPPATH);
                foreach (var file in dir.GetFiles()) 
                {
                    // The cutoff is midnight 30 days back: an item created 31 days ago is deleted,
                    // and one created 29 days ago stays.
                    if(file.CreationTime < DateTime.Today.AddDays(-30))
                    {
                        file.Delete();
                    }
                }

                foreach (DirectoryInfo subDr in dir.GetDirectories())
                {
                    if (subDr.CreationTime < DateTime.Today.AddDays(-30))
                    {
                        subDr.Delete(true);
                    }
                }
            }
            catch
            {
                // Dont throw Exceptions.  
            }
        }

        public void WriteToken(string sToken)
        {
            string fileName = TODAYPATH +  @"Token_Resp_" + TransactionTime + ".txt";
            System.IO.File.WriteAllText(fileName, sToken);
        }
        public string WriteRequest(string sRequest, string sContract)
        {
            string fileName = TODAYPATH + @sContract + "_Req_" + TransactionTime + ".txt";
            System.IO.File.WriteAllText(fileName, sRequest);

            return fileName;
        }
        public string WriteResponse(string sResponse, string sContract)
        {
            string fileName = TODAYPATH +  @sContract + "_Resp_" + TransactionTime + ".json";
            File.WriteAllText(fileName, sResponse);

            return fileName;
        }
    }
}
