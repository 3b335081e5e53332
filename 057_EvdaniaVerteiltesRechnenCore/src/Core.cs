/*
 * Declares the job and machine states that are carried through data contracts; WorkerInfo and
 * WorkerListe switch on EMachineState to decide which machines get jobs and when results are
 * fetched.
 */
using System;
using System.Runtime.Serialization;

namespace Evdania.VerteiltesRechnen.Core
{
	[Serializable]
	[DataContract]
	public enum EJobState
	{
		[EnumMember]
		Neu,
		[EnumMember]
		InArbeit,
		[EnumMember]
		Geparkt,
		[EnumMember]
		Fertig,
		[EnumMember]
		Pause,
		[EnumMember]
		LangzeitAuswertungLaeuft,
		[EnumMember]
		LangzeitAuswertungFertig,
		[EnumMember]
		LangzeitAuswertungFehlerhaft
	}
	
	[Serializable]
	[DataContract]
	public enum EMachineState
	{
		[EnumMember]
		Connected,
		[EnumMember]
		Ready,
		[EnumMember]
		Working,
		[EnumMember]
		Suspended,
		[EnumMember]
		Offline,
		[EnumMember]
		FileTransfer,
		[EnumMember]
		DormantFinalized
	}
}
