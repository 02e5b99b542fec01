/*
 * Declares COM event-handler delegates for phone events such as cleared calls and connections,
 * hold changes, line switches, remote alerting and volume updates. TypeIdentifier marks each as an
 * embedded interop type, so the runtime treats it as equivalent to the same-named type under that
 * scope GUID in another assembly. Each parameter's MarshalAs states how the native value crosses:
 * BStr for text and I4 for 32-bit integers.
 */
using System.Runtime.InteropServices;

namespace SIPVoipSDK
{
	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnClearedCallEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnClearedCallEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string Msg, [In] [MarshalAs(UnmanagedType.I4)] int status, [In] [MarshalAs(UnmanagedType.I4)] int LineId);

	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnClearedConnectionEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnClearedConnectionEventHandler([In] [MarshalAs(UnmanagedType.I4)] int ConnectionId, [In] [MarshalAs(UnmanagedType.I4)] int LineId);

	/// <summary>
	/// isHeld arrives as a 32-bit integer, not a bool, so handlers compare it numerically.
	/// </summary>
	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnHoldCallEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnHoldCallEventHandler([In] [MarshalAs(UnmanagedType.I4)] int LineId, [In] [MarshalAs(UnmanagedType.I4)] int isHeld);

	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnLineSwichedEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnLineSwichedEventHandler([In] [MarshalAs(UnmanagedType.I4)] int LineId);

	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnRemoteAlertingEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnRemoteAlertingEventHandler([In] [MarshalAs(UnmanagedType.I4)] int ConnectionId, [In] [MarshalAs(UnmanagedType.I4)] int responseCode, [In] [MarshalAs(UnmanagedType.BStr)] string reasonMsg);

	[TypeIdentifier("51e1c96f-f16b-4d5a-a790-4c72e219f9ae", "SIPVoipSDK._IAbtoPhoneEvents_OnVolumeUpdatedEventHandler")]
	public delegate void _IAbtoPhoneEvents_OnVolumeUpdatedEventHandler([In] [MarshalAs(UnmanagedType.I4)] int IsMicrophone, [In] [MarshalAs(UnmanagedType.I4)] int level);
}
