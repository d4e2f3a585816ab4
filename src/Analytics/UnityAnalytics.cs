/*
 * Three enums for analytics: logging verbosity from None to All, outcomes of recording an event,
 * and user gender.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Analytics
{
	public enum LogLevel
	{
		None,
		CriticalOnly,
		Debug,
		All
	}

	public enum EventRecordStatus
	{
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed
	}

	public enum UserGender
	{
		None,
		Male,
		Female
	}
}
