/*
 * Builds a SERVICE command from an operation-code array and a loose parameter dictionary.
 * commandid[0] chooses the operation and, with it, which dictionary keys to read as strings,
 * string arrays or passwords; for admin operations, commandid[1] and commandid[2] add a subcommand
 * and a target. Entries of the expected type are copied into command parameters and removed from
 * the caller's dictionary, so anything left over stays there. A file upload keeps the FileStream
 * and serves it in blocks through GetAttachmentBlock.
 */
using System;
using System.Collections.Generic;
using RallaVik;
using System.IO;

namespace Rennetor.Command
{
    public class ServiceCommand : BridgeCommand {
        /// <summary>
        /// Admin subcommand and target codes reuse the values 10, 20 and 30, but they are sent as
        /// separate subcommandid and commandtarget parameters, so they do not clash with operation
        /// codes.
        /// </summary>
        public const int START_DOC_SERVER_COMMAND = 10;
        public const int GET_DOC_SERVER_STATUS = 20;
        public const int STOP_DOC_SERVER_COMMAND = 30;
        public const int START_RENNETOR_SERVER_COMMAND = 40;
        public const int GET_RENNETOR_SERVER_STATUS = 50;
        public const int STOP_RENNETOR_SERVER_COMMAND = 60;
        public const int CONNECT_SERVER_COMMAND = 70;
        public const int GET_SESSION_INFO = 80;
        public const int GET_USER_INFO = 90;
        public const int GET_USER_INFO_ALL_USERS = 92;
        public const int ADMIN_COMMAND = 100;
        public const int ADMIN_COMMAND_CREATE = 10;
        public const int ADMIN_COMMAND_UPDATE = 20;
        public const int ADMIN_COMMAND_DELETE = 30;
        public const int ADMIN_COMMAND_TARGET_USER = 10;
        public const int ADMIN_COMMAND_TARGET_ROLES = 20;
        public const int ADMIN_COMMAND_TARGET_PASSWORD = 30;
        public const int FILE_UPLOAD_COMMAND = 110;

        /// <summary>
        /// Set only for FILE_UPLOAD_COMMAND; blocks are read from wherever the stream's position
        /// currently is.
        /// </summary>
        FileStream fs;

        /// <summary>
        /// commandid needs at least one element, and three for ADMIN_COMMAND. The caller's
        /// dictionary is changed in place.
        /// </summary>
        public ServiceCommand(Dictionary<string, object> parameters, int[] commandid):base(CommandType.SERVICE) {
            AddParameter("operationid", commandid[0]);
            List<string> stringValues = new List<string>();
            List<string> stringArrayValues = new List<string>();
            List<string> passwordValues = new List<string>();
            // Codes that no branch handles, such as GET_SESSION_INFO or GET_USER_INFO_ALL_USERS,
            // add only the operationid parameter.
            if (commandid[0] == START_DOC_SERVER_COMMAND) {
                stringValues.Add("version");
            } else if (commandid[0] == GET_DOC_SERVER_STATUS) {
                stringValues.Add("version");
            } else if (commandid[0] == STOP_DOC_SERVER_COMMAND) {
                stringValues.Add("version");
            } else if (commandid[0] == START_RENNETOR_SERVER_COMMAND) {
                stringValues.Add("version");
                stringValues.Add("description");
                stringValues.Add("applicationid");
                stringValues.Add("servertype");
                stringValues.Add("preload");
                stringValues.Add("id");
            } else if (commandid[0] == GET_RENNETOR_SERVER_STATUS) {
                stringValues.Add("uri");
            } else if (commandid[0] == STOP_RENNETOR_SERVER_COMMAND) {
                stringValues.Add("uri");
                stringValues.Add("version");
            } else if (commandid[0] == CONNECT_SERVER_COMMAND) {
                stringValues.Add("uri");
            } else if (commandid[0] == ADMIN_COMMAND) {
                // For example, {100,10,10} reads user and password, {100,20,20} and {100,30,20}
                // read user and roles, and {100,20,30} reads user and password.
                stringValues.Add("user");
                AddParameter("subcommandid", commandid[1]);
                AddParameter("commandtarget", commandid[2]);
                if (commandid[1] == ADMIN_COMMAND_CREATE) {
                    if (commandid[2] == ADMIN_COMMAND_TARGET_USER) {
                        passwordValues.Add("password");
                    }
                }
                if (commandid[1] == ADMIN_COMMAND_UPDATE) {
                    if (commandid[2] == ADMIN_COMMAND_TARGET_ROLES) {
                        stringArrayValues.Add("roles");
                    } else
                        if (commandid[2] == ADMIN_COMMAND_TARGET_PASSWORD) {
                            passwordValues.Add("password");
                        }
                }
                if (commandid[1] == ADMIN_COMMAND_DELETE) {
                    if (commandid[2] == ADMIN_COMMAND_TARGET_ROLES) {
                        stringArrayValues.Add("roles");
                    }
                }
            } else if (commandid[0] == GET_USER_INFO) {
                stringValues.Add("user");
            } else if (commandid[0] == FILE_UPLOAD_COMMAND) {
                stringValues.Add("name");
                stringValues.Add("path");
                stringValues.Add("user");
                stringArrayValues.Add("sharewith");
                // Throws if "filestream" is missing or is not a FileStream. It is removed before
                // the loops below, which never look at it.
                fs = (FileStream)parameters["filestream"];
                parameters.Remove("filestream");
                AddAttachment("filestream");
            }
            foreach (String key in stringValues) {
                // The dictionary indexer throws KeyNotFoundException when an expected key is
                // missing; a value of another type is skipped and left in the dictionary.
                if (parameters[key] is String) {
                    AddParameter(key, (String)parameters[key]);
                    parameters.Remove(key);
                }
            }
            foreach (String key in stringArrayValues) {
                if (parameters[key] is String[]) {
                    AddParameter(key, (String[])parameters[key]);
                    parameters.Remove(key);
                }
            }
            foreach (String key in passwordValues) {
                if (parameters[key] is char[]) {
                    // Passwords are expected as char arrays and sent as strings.
                    AddParameter(key, new String((Char[])(parameters[key])));
                    parameters.Remove(key);
                }
            }
        }

        /// <summary>
        /// Returns up to blockSize bytes from the stream's current position. With 2500 bytes left
        /// and blockSize 1000, calls give 1000, 1000, 500 and then an empty array. An unknown tag
        /// always gives an empty array.
        /// </summary>
        public override byte[] GetAttachmentBlock(string tag, int blockSize) {
            if ("filestream".Equals(tag)) {
                
                var fileblock = fs.Length - fs.Position;
                // The comparison is done in long, so the value is cast to int only once it is
                // known to be no larger than blockSize.
                var remaining = fileblock > blockSize ? blockSize : (int)fileblock;
                var buffer = new byte[remaining];
                fs.Read(buffer, 0, remaining);
                return buffer;
            }
            return new byte[0];
        }
    }
}
