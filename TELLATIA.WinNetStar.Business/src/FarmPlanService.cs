/*
 * Sends a Farm Plan transaction as XML over HTTP POST and turns the XML reply into a
 * FarmPlanResponse. The endpoint URL and timeout come from the location's manufacturer credit
 * program list, then the response's status and authorization number are copied back onto the
 * caller's transaction.
 */
namespace TELLATIA.WinNetStar.Business
{
    public class FarmPlanService
    {
        public static FarmPlanResponse SendAndReceive(FarmPlanTransaction transaction, string transactionxml)
        {
            // Milliseconds; this default and an empty URL remain if the location has no program
            // named exactly "Farm Plan", and WebRequest.Create then throws on the empty URL.
            int timeOut = 30000;
            string url = System.String.Empty;

            MfgCreditPrograms programs = MfgCreditPrograms.GetMfgCreditPrograms(transaction.LocationId);

            // Only the first matching program is used; the break stops later duplicates from
            // overriding it.
            foreach(MfgCreditProgram prog in programs)
            {
                if (prog.ProgramName == "Farm Plan")
                {
                    url = prog.ProgramLink;
                    timeOut = prog.TimeOut;
                    break;
                }
            }

            // ASCII encoding turns any non-ASCII character into '?', so the byte count can be
            // computed before writing.
            byte[] byteDataToSend = System.Text.Encoding.ASCII.GetBytes(transactionxml);
            System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            httpRequest.Method = "POST";
            httpRequest.ContentType = "text/xml";
            // Must equal the number of bytes written below, or the request fails when the stream
            // is closed.
            httpRequest.ContentLength = byteDataToSend.Length;
            httpRequest.Timeout = timeOut;
            System.IO.Stream requestDataStream = httpRequest.GetRequestStream();
            requestDataStream.Write(byteDataToSend, 0, byteDataToSend.Length);
            requestDataStream.Close();
            System.Xml.XmlDocument response = new System.Xml.XmlDocument();
            // GetResponse throws WebException on timeout or a non-success HTTP status, so no
            // response object is built in those cases.
            using (System.Net.HttpWebResponse httpRespone = (System.Net.HttpWebResponse)httpRequest.GetResponse())
            using (System.IO.Stream responseDataStream = httpRespone.GetResponseStream())
            using (System.IO.StreamReader responseDataReader = new System.IO.StreamReader(responseDataStream))
            {
                response.Load(responseDataReader);
            }

            FarmPlanResponse farmPlanResponse = FarmPlanResponse.NewFarmPlanResponse();
            farmPlanResponse.ReadResponse(response);
            farmPlanResponse.FarmplantransactionId = transaction.DatabaseId;

            // Only the in-memory transaction is changed here; persisting it is left to the caller.
            transaction.Status = farmPlanResponse.statusCode;
            transaction.AuthorizationNumber = farmPlanResponse.authorizationNumber;

            return farmPlanResponse;
        }
    }
}
