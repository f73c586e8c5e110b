using System;

namespace RalriTro {
	/// <summary>
	/// Describe a RalriTro Class identified by its CLSID 
	/// This object is useful for locating servers of COM for the different RENNETOR Multiphysics comm  and installations. 
	/// 
	/// To determine if a server could be run:
	/// 1. if Codebase is not null then this server tells its exact path of the server (ralritroemf.dll). If this Codebase path give is within your RENNETOR310UsrLocation
	///    directory or RENNETOR310Dir directory then you can consider that this is a user installation of RENNETOR. 
	/// 2. if Codebase is null then just run COM and query for the Codebase in the
	///    InprocServer or InprocServer32 key of the CLSID of the COM server
	/// </summary>
    public class RalriTroClassVersion:IComparable, IComparable<RalriTroClassVersion>
    {
        #region IComparable Members

        /// <summary>
        /// A null argument sorts this instance after it (returns 1). Any object that is not a
        /// RalriTroClassVersion throws rather than being ordered.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj==null) return 1;

            RalriTroClassVersion x = obj as RalriTroClassVersion;
            if (x==null) throw new System.ArgumentException("obj is not a RalriTroClassVersion");

            return this.CompareTo(x);
        }

        #endregion

        #region IComparable<RalriTroClassVersion> Members

        /// <summary>
        /// Instances are ordered by Version, then CodeBase, then CLSID, then ProgID. Version, CLSID
        /// and ProgID of this instance must be non-null, since their CompareTo is called on them.
        /// CodeBase may be null: string.Compare sorts null before any string.
        /// </summary>
        public int CompareTo(RalriTroClassVersion other)
        {
            if (other==null) return 1;

            int result=0;

            result=Version.CompareTo(other.Version);
            if (result!=0) return result;

            // This comparison is ordinal only through the current culture rules of string.Compare,
            // and it is case-sensitive. Paths that differ only in case compare as different.
            result=string.Compare(CodeBase, other.CodeBase);
            if (result!=0) return result;

            result=CLSID.CompareTo(other.CLSID);
            if (result!=0) return result;

            result=ProgID.CompareTo(other.ProgID);
            if (result!=0) return result;

            return result;
        }

        #endregion

        #region Constructors and Properties
        /// <summary>
        /// Constructs a RalriTroClassVersion
        /// </summary>
        /// <param name="version">Version of the COM Server</param>
        /// <param name="ralriTroPath">Exact path of the server or null if unknown</param>
        /// <param name="cLSID">CLSID of the COM Server</param>
        /// <param name="progID">ProsID of COM Server</param>
        public RalriTroClassVersion(System.Version version, string ralriTroPath, string cLSID, string progID)
        {
            // ProgID keeps a public setter, while the other properties can only be set here.
            this.ProgID=progID;
            this.CLSID=cLSID;
            this.CodeBase=ralriTroPath;
            this.Version=version;
        }
      /// <summary>
      /// Version of the COM Server
      /// </summary>
        public System.Version Version { get; private set; }
      /// <summary>
      /// Exact path of the server or null if unknown
      /// 
      /// To determine if a server could be run:
      /// - if Codebase is not null then this server tells its exact path of the server (ralritroemf.dll). If this Codebase path give is within your RENNETOR310UsrLocation
      ///   directory or RENNETOR310Dir directory then you can consider that this is a user installation of RENNETOR. 
      /// - if Codebase is null then just run COM and query for the Codebase in the InprocServer or InprocServer32 key of the CLSID of the COM Server
      /// </summary>
        public string CodeBase { get; private set; }
      /// <summary>
      /// CLSID of the COM Servver
      /// </summary>
        public string CLSID { get; private set; }
        /// <summary>
        /// ProsID of COM Server
        /// </summary>
        public string ProgID { get; set; }
        #endregion 

        #region Object Overloads
        /// <summary>
        /// A null CodeBase is formatted as an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Version: {0} Codebase: {1} CLSID: {2} ProgID: {3}",this.Version, this.CodeBase, this.CLSID, this.ProgID);
        }
        #endregion
    }
}
