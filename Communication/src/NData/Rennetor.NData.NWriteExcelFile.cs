/*
 * File transfer request to write a sheet and range at client and server paths, with an Overwrite
 * flag.
 */
using System;
using Util;
namespace Rennetor.NData {
    public class NWriteExcelFile: NFileTransfer{
        public string ClientPath{get;set;}
        public string ServerPath { get; set; }
        public string Sheet { get; set; }
        public string Range { get; set; }
        public bool Overwrite { get; set; }
    }
}
