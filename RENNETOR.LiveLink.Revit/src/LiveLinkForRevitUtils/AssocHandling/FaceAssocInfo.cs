namespace LiveLinkForRevitUtils.AssocHandling
{
    /// <summary>
    /// RennetorLabel is the current label. OldRennetorLabe is the one read back from saved XML.
    /// Note that the constructor takes faceId last.
    /// </summary>
    public class FaceAssocInfo
    {
        public int RennetorLabel { get; set; }
        public int OldRennetorLabe { get; set; }
        public int FaceId { get; set; }
        public string StableRepresentation { get; set; }

        public FaceAssocInfo(int rennetorLabel, int oldRennetorLabe, string stableRepresentation, int faceId)
        {
            this.FaceId = faceId;
            this.StableRepresentation = stableRepresentation;
            this.OldRennetorLabe = oldRennetorLabe;
            this.RennetorLabel = rennetorLabel;
        }
    }
}
