namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One line of a Kubota parts inquiry: the line's ID, the part number asked for, and whether a
    /// result of the inquiry has already been matched to this line.
    /// </summary>
    public class KubotaInquiryPart
    {
        public KubotaInquiryPart(int id, string partNumber)
        {
            this.ID = id;
            this.PartNumber = partNumber;
        }

        public int ID { get; set; }
        public string PartNumber { get; set; }
        public bool Used { get; set; }
    }
}
