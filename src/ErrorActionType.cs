/*
 * Lists the kinds of action that can follow an error, exposed to COM under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace BelveNex.Utilities.v11
{
	[ComVisible(true)]
	[Guid("9CB7FAAE-E13C-408D-B362-C1746549B54A")]
	public enum ErrorActionType
	{
		/// <summary>
		/// Zero is the enum's default, meaning no action is set.
		/// </summary>
		Undefined = 0,
		StartTask,
		SetVariable,
		SendEmail,
		SendSMSMessage,
		SendSNMPTrap,
		WriteToEventLog,
		WriteToAMLog,
		PlaySound
	}
}
