using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Diagnostics;

/*
 * C# side of LiveLink bridge code. The client retrieves CAD data and sends
 * it to RENNETOR Multiphysics upon request.
 */
public partial class Llbridge
{	
    /*** Static Variables ***/
    private static string _lastErrorMessage = "";
	private static string _lastErrorDetailsMessage = "";
	private static string _lastWarningMessage = "";	
	private static EndpointAddress _serverAddress;
	private static NetNamedPipeBinding _binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
    private static string _serverAddressBase = "net.pipe://pipe/com.rennetor.bidirectional";
    // Recognized RENNETOR versions
    private static string[] _CSVersions = { "42","42a","43","43a","43b","44","50","51","52","52a"  };
    private static readonly Dictionary<string, int> _FeatureVersions = new Dictionary<string, int>();
    private static readonly Dictionary<string, string> _FeatureTypes = new Dictionary<string, string>();
    

    /* Each LiveLink gets its own relative server address, built from the CAD software
     * and the RENNETOR version, so that LiveLinks of the same CAD software running at the
     * same time are not confused.
     */

    private static string[,] _LLRelAddress = { { "SOLIDWORKS", "llsw" },
                                         { "Inventor", "llinv" },
                                         { "Revit", "llrev" },                                         
                                         { "AutoCAD", "llacad" },
                                         { "SolidEdge", "llse" },
                                         { "PTC Creo Parametric", "llcreop" }
                                        };


    
    /* Binding to the server. */
    private static BidirectionalServiceClient bidirServiceClient;

    private static unsafe char* _WarningMessageStr = null;
    private static unsafe char* _ReturnStr = null;
    private static unsafe char* _LiveLinkName = null;

    private static string _NoConnectionError = "";

    // true if the debug folder exists
    private static bool _debug_mode = false;

    /* Initialization method. */
    private static unsafe void readCondigFileAndInitialize(String filePathName)
    {
        int i;
        int count;
        string live_link_name;
        string appendix;
        string postfix;
        string relAddress;
        string version;
        string head;
        string featureName = null;
        string featureValue = null;
        int featureVersion;
        bool knownVersion;
        char* oldStr;
        XmlNodeList nl;
        XmlDocument doc;

        doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(filePathName);
        live_link_name = getXMLNodeValue(doc.SelectSingleNode("//LiveLinkName"));
        relAddress = "";
        i = live_link_name.LastIndexOf("_");
        if (i != -1)
        {
            version = live_link_name.Substring(i + 1, live_link_name.Length - i - 1);
            live_link_name = live_link_name.Substring(0, i);
            knownVersion = false;
            for (int v = 0; v < _CSVersions.Length; v++)
            {
                if (version == _CSVersions[v])
                {
                    knownVersion = true;
                    break;
                }
            }
            if (!knownVersion)
            {
                throw new Exception("Address of LiveLink could not be found. Wrong RENNETOR version suffix.");
            }
        }
        else
        {
            version = _CSVersions[_CSVersions.Length - 1];
        }


        count = _LLRelAddress.Length / 2;
        head = live_link_name.Replace("_", "");
        for (int a = 0; a < count; a++)
        {
            if (head == _LLRelAddress[a, 0])
            {
                relAddress = _LLRelAddress[a, 1];
                break;
            }
        }
        if (relAddress == "")
        {
            throw new Exception("Address of LiveLink could not be found.");
        }

        oldStr = _ReturnStr;
        appendix = live_link_name.Replace("_", " ");
        if (oldStr != null)
        {
            IntPtr oldPtr = new System.IntPtr((void*)oldStr);
            Marshal.FreeHGlobal(oldPtr);
        }
        _LiveLinkName = (char*)(IntPtr)Marshal.StringToHGlobalUni(appendix);

        postfix = ".";

        // Build the server address
        _serverAddress = new EndpointAddress(_serverAddressBase + postfix + relAddress + postfix + version + "/" + relAddress);

        // Apply timeout properties
        TimeSpan ts = new TimeSpan(5, 0, 0); // 5 hours
        _binding.ReceiveTimeout = ts;
        TimeSpan ts2 = new TimeSpan(5, 0, 0); // 5 hours
        _binding.SendTimeout = ts2;

        // Set maximum message size
        _binding.MaxReceivedMessageSize = 1048576;
  
        // Read the features names and versions supported by the LiveLink and also the feature types.
        nl = doc.SelectNodes("//FeatureVersion");
        i = nl.Count;
        if (i > 0)
        {
            int j = 0;
            do
            {
                getXMLNodeNameAndValue(nl[j], ref featureName, ref featureValue);
                if (Int32.TryParse(featureValue, out featureVersion) && featureName != "")
                {
                    _FeatureVersions[featureName] = featureVersion;
                }
                j = j + 1;
            }
            while (j < i);
        }

        nl = doc.SelectNodes("//FeatureType");
        i = nl.Count;
        if (i > 0)
        {
            int j = 0;
            do
            {
                getXMLNodeNameAndValue(nl[j], ref featureName, ref featureValue);
                if (featureName != "")
                {
                    _FeatureTypes[featureName] = featureValue;
                }
                j = j + 1;
            }
            while (j < i);
        }
    }

	private static BidirectionalServiceClient openClient()
	{
		return new BidirectionalServiceClient(_binding, _serverAddress);
	}

    /** read config.xml data **/
    private static String getXMLNodeValue(XmlNode xmlnode)
    {
        /* Checks like <tag name='value'/> */
        string s;
        int i;
        char[] charsToTrim = {'\'', '\"'};

        s = xmlnode.InnerText;
        i = s.LastIndexOf("=");
        if (i != -1)
        {
            s = s.Substring(i + 1, s.Length - i - 1);
        }
        s = s.Trim();
        return s.Trim(charsToTrim);
    }

    /** read config.xml data **/
    private static void getXMLNodeNameAndValue(XmlNode xmlnode, ref String name, ref String value)
    {
        /* Checks like <tag name="value1">value2</tag> */
        string s;
        int i;
        string s3;
        int j;
        string s4;
        char[] charsToTrim = { '\'', '\"' };
        
        name = "";
        value = "";
        s = xmlnode.InnerText;
        i = s.IndexOf("=");
        j = s.IndexOf("\"", i + 2);
        if (i != -1 && j != (-1))
        {
            s4 = s.Substring(i + 1, j - i - 1);
            name = s4;
            s3 = s4.Trim();
            name = s3;
            name = s3.Trim(charsToTrim);
        }

        i = s.LastIndexOf("=");
        if (i != -1)
        {
            value = s.Substring(i + 1, s.Length - i - 1);
        }
        s4 = value.Trim();
        value = s4;
        value = s4.Trim(charsToTrim);
    }


    /** Functions for the adaptor **/

    public static unsafe char* getLastError()
    {
        char* t = _ReturnStr;
        string s = _lastErrorMessage;
        if (t != null)
        {
            IntPtr ba = new System.IntPtr((void*)t);
            Marshal.FreeHGlobal(ba);
        }
        return (char*)(IntPtr)Marshal.StringToHGlobalUni(s);
    }

    public static unsafe char* getLastErrorDetails()
    {
        char* t = _ReturnStr;
        string s = _lastErrorDetailsMessage;
        if (t != null)
        {
            IntPtr ba = new System.IntPtr((void*)t);
            Marshal.FreeHGlobal(ba);
        }
        return (char*)(IntPtr)Marshal.StringToHGlobalUni(s);
    }

    /** return warnings **/
    public static unsafe char* getLastWarnings()
    {
        char* t = _ReturnStr;
        string s = _lastWarningMessage;
        if (t != null)
        {
            IntPtr ba = new System.IntPtr((void*)t);
            Marshal.FreeHGlobal(ba);
        }
        return (char*)(IntPtr)Marshal.StringToHGlobalUni(s);
    }

    //  The version of the RENNETOR feature is hard coded in the feature
    //  in RENNETOR Multiphysics.  This function determines if the
    //  LiveLink has implemented that version of the feature or not.
    //  Input:  featureName the name of the feature in RENNETOR you
    //                      are trying to check
    //  Output: returns an integer indication for how this version of
    //                      the LiveLink treats the particular feature.
    //                      Positive Version Number
    //                      0              Not Currently Supported
    public static unsafe int queryFeatureVersion(char* featureName)
    {
        string featStr = new string(featureName);
              
        _debug_mode = Directory.Exists(_debugFolder);
        if (_debug_mode)
            saveDebugInfo(("queryFeatureVersion() called with: " + featStr), true); 

        int ret = 0;
        if (_FeatureVersions.TryGetValue(featStr, out ret))
        {
            if (_debug_mode)
                saveDebugInfo("Returned: " + ret, true); 
            return ret;
        }
        /* getGeomUnit is introduced in version 5.1 LL/RENNETOR so we hard code it to be supported */
        if (featStr == "getGeomUnit")
        {
            if (_debug_mode)
                saveDebugInfo("Returned: " + 1, true);
            return 1;
        }

        if (_debug_mode)
            saveDebugInfo("Returned: " + 0, true);
        return 0;          
    }

    /** Return LiveLink product name and configuration features. **/
    public static unsafe char* getConfigurationProperties()
    {
        string s; 
        string LLType;
        
        char* t;
        Exception e2 = null;
        
        s = null;
        _lastWarningMessage = "";
        _lastErrorMessage = "";
        _lastErrorDetailsMessage = "";
        try
        {
            LLType = Module1.da(_LiveLinkName);
            if (LLType == "SOLIDWORKS")
                s = "configuration" + '\0' + "Configuration[CAD]" + '\0' + "displaystate" + '\0'
                                  + "Display State" + '\0' + '\0';
            else if (LLType == "Inventor")
                s = "table" + '\0' + "Table record" + '\0' + "designviewrepresentation" + '\0'
                                  + "View" + '\0' + "positionalrepresentation" + '\0' + "Position" + '\0'
                                  + "lodrepresentation" + '\0' + "Level of Detail" + '\0' + '\0';                                 
            else if (LLType == "AutoCAD")
                s = ""+ '\0';
            else if (LLType == "Solid Edge")
                s = "" + '\0';
            else if (LLType == "Revit")
                s = "configuration" + '\0' + "Configuration[CAD]" + '\0' + '\0';
            else if (LLType == "PTC Creo Parametric")
                s = "instance" + '\0' + "Instance" + '\0' + "simprep" + '\0'
                                + "Simplified Representation"  + '\0' 
                                + "configurationid" + '\0' + "Hide" + '\0' + '\0';
            else
                s = "" + '\0';
        }
        catch (Exception e)
        {
            e2 = e;
            _lastErrorMessage = _NoConnectionError;
            if (_debug_mode)
                saveDebugInfo(e2.ToString(), true);
        }

        t = _ReturnStr;
        if (t != null)
        {
            IntPtr IntPTR = new System.IntPtr((void*)t);
            Marshal.FreeHGlobal(IntPTR);
        }
        return (char*)(IntPtr)Marshal.StringToHGlobalUni(s);
    }

    /**  Select the temp dir   **/

    public static unsafe int setTempDir(char* tempDir)
    {        
        string s;

        try
        {
            bidirServiceClient = openClient();            
            s = Module1.da(tempDir);
            bidirServiceClient.setTempDir(s);
        }
        catch (Exception e)
        {
            Debug.WriteLine(e);
            return 0;
        }

        return 1;
    }

    public static void useCKL()
    {
    }

    public static void terminateLL()
    {
    }

    /*** Private Variables ***/

    // Debug file at the location debugFolder
    private static string _debugFolder = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar) + "RennetorTemp";
    private static string _logFile = "bridge_log.txt";
}

#region Interface IBidirectionalService

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://com.rennetor.bidirectional", ConfigurationName="IBidirectionalService")]
public interface IBidirectionalService
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/setEquations", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/setEquationsResponse")]
    int setEquations(int nEquations, string[] names, string[] values);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/exportModel2", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/exportModel2Response")]
    string[] exportModel2(string assocFileName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/exportModel3", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/exportModel3Response")]
    string[] exportModel3(string cadIdsFile, int needAllBodies);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getGeomUnit", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getGeomUnitResponse")]
    string getGeomUnit(int type);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/queryFeatureType", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/queryFeatureTypeResponse")]
    string queryFeatureType(string featStr);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getLastError", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getLastErrorResponse")]
    string getLastError();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getLastErrorDetails", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getLastErrorDetailsResponse")]
    string getLastErrorDetails();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getLastWarnings", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getLastWarningsResponse")]
    string getLastWarnings();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/openModel", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/openModelResponse")]
    int openModel(string model);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/saveModel", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/saveModelResponse")]
    int saveModel(string filename);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/close", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/closeResponse")]
    int close();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/quit", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/quitResponse")]
    void quit();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getParameterInfo", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getParameterInfoResponse")]
    string[] getParameterInfo(string[] inNames, ref string warning);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/setAssocFlags", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/setAssocFlagsResponse")]
    void setAssocFlags(int assocFlags);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/setObjectTypeFilter", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/setObjectTypeFilterResponse")]
    void setObjectTypeFilter(int objectTypeFilterFlag);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/selectDocument", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/selectDocumentResponse")]
    int selectDocument(int arrayLength, string[] document);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/getActiveDocument", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/getActiveDocumentResponse")]
    string getActiveDocument(int oneWindow);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://com.rennetor.bidirectional/IBidirectionalService/setTempDir", ReplyAction="http://com.rennetor.bidirectional/IBidirectionalService/setTempDirResponse")]
    int setTempDir(string tempDir);
}

#endregion Interface IBidirectionalService
