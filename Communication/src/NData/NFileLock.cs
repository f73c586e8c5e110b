/*
 * File-lock request that names a client path and an operation string, which GetOperationType maps
 * to the OperationType enum.
 */
namespace Rennetor.NData
{
	public class NFileLock : NFileTransfer
	{
		public enum OperationType
		{
			ACQUIRE_LOCK,
			ADD_READ_ONLY,
			GET_LOCKING_TIME,
			GET_LOCKING_USER,
			GET_LOCK_TYPE,
			IS_READ_ONLY,
			RELEASE_LOCK,
			REMOVE_READ_ONLY,
		}

		/// <summary>
		/// Server file name
		/// </summary>
		public string ClientPath { get; set; }

		/// <summary>
		/// One of acquireLock|addReadOnly|getLockingTime|getLockingUser|getLockType|isReadOnly|releaseLock|removeReadOnly.
		/// </summary>
		public string Operation { get; set; }

		/// <summary>
		/// Matching ignores case and underscores, so "acquireLock", "ACQUIRE_LOCK" and
		/// "acquire_lock" all give ACQUIRE_LOCK. If no name matches, Enum.Parse runs on the raw
		/// string and throws on an unknown name, or ArgumentNullException when Operation is null.
		/// </summary>
		public OperationType GetOperationType() {
			foreach (string name in System.Enum.GetNames(typeof(OperationType)))
				if (Operation != null && string.Equals(name.Replace("_", ""), Operation.Replace("_", ""), System.StringComparison.OrdinalIgnoreCase))
					return (OperationType) System.Enum.Parse(typeof(OperationType), name);
			return (OperationType) System.Enum.Parse(typeof(OperationType), Operation, true);
		}
	}
}
