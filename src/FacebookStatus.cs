using UnityEngine;

/// <summary>
/// Screenshot status, this can be used to show uploading indicators etc.
/// </summary>
public enum FacebookStatus
{
	/// <summary>
	/// Values are fixed numbers, so they can be stored or passed as ints.
	/// </summary>
	None = 0,			/// <summary>None</summary>
	Uploading = 1,		/// <summary>Uploading</summary>
	Succeeded = 2,		/// <summary>Success</summary>
	Failed = 3,			/// <summary>Error</summary>
}
