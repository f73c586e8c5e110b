/*
 * A MIFWRITER command whose Method parameter is fixed to saveMIFFile, carrying the DocXMLFilePath
 * and MIFFilePath strings.
 */
using System;
using Rennetor.Command;

namespace Communication.Command
{
    public class MIFWriterCommand : BridgeCommand {
        public MIFWriterCommand(String docXMLFilePath, String mifFilePath) : base(CommandType.MIFWRITER) {
            AddParameter("Method", "saveMIFFile");
            AddParameter("DocXMLFilePath", docXMLFilePath);
            AddParameter("MIFFilePath", mifFilePath);
        }
    }
}
