/*
 * Declares an empty VMDeclarations class and a guest OS enum whose values are grouped into
 * numbered ranges, one per OS family, each bracketed by Start and End markers.
 */
namespace prileno.cysaNex.vVM
{
	public class VMDeclarations
	{
		public VMDeclarations() { }
	}

	public enum GuestOsIdentifier
	{
		/// <summary>
		/// None is 0, below every family range.
		/// </summary>
		None,

		/// <summary>
		/// Linux members follow StartLinux at 1, taking 2 through 35, so EndLinux is 36.
		/// </summary>
		StartLinux,
		rhel6Guest,
		rhel6_64Guest,
		rhel5Guest,
		rhel5_64Guest,
		rhel4Guest,
		rhel4_64Guest,
		rhel3Guest,
		rhel3_64Guest,
		rhel2Guest,
		centosGuest,
		centos64Guest,
		oracleLinuxGuest,
		oracleLinux64Guest,
		sles11Guest,
		sles11_64Guest,
		sles10Guest,
		sles10_64Guest,
		slesGuest,
		sles64Guest,
		oesGuest,
		asianux3Guest,
		asianux3_64Guest,
		debian5Guest,
		debian5_64Guest,
		debian4Guest,
		debian4_64Guest,
		ubuntuGuest,
		ubuntu64Guest,
		other26xLinuxGuest,
		other26xLinux64Guest,
		other24xLinuxGuest,
		other24xLinux64Guest,
		otherLinuxGuest,
		otherLinux64Guest,
		EndLinux,

		/// <summary>
		/// Windows members take 999 through 1025, with EndMicrosoftWindows at 1026, staying below
		/// 2001.
		/// </summary>
		StartMicrosoftWindows = 998,
		windows8Server64Guest,
		windows8Guest,
		windows8_64Guest,
		windows7Server64Guest,
		winLonghornGuest,
		winLonghorn64Guest,
		windows7Guest,
		windows7_64Guest,
		winVistaGuest,
		winVista64Guest,
		winNetEnterpriseGuest,
		winNetEnterprise64Guest,
		winNetDatacenterGuest,
		winNetDatacenter64Guest,
		winNetStandardGuest,
		winNetStandard64Guest,
		winNetWebGuest,
		winNetBusinessGuest,
		winXPProGuest,
		winXPPro64Guest,
		win2000AdvServGuest,
		win2000ServGuest,
		win2000ProGuest,
		winNTGuest,
		win98Guest,
		win95Guest,
		win31Guest,
		EndMicrosoftWindows,
		/// <summary>
		/// The two Novell members are 2002 and 2003, and EndNovell is 2004.
		/// </summary>
		StartNovell = 2001,
		netware5Guest,
		netware6Guest,
		EndNovell,

		/// <summary>
		/// Solaris members run 3002 to 3005, and EndSolaris is 3006.
		/// </summary>
		StartSolaris = 3001,
		solaris8Guest,
		solaris9Guest,
		solaris10Guest,
		solaris10_64Guest,
		EndSolaris,

		/// <summary>
		/// The Other members take 10002 through 10010, so EndOther is 10011.
		/// </summary>
		StartOther = 10001,
		freebsd64Guest,
		freebsdGuest,
		eComStationGuest,
		os2Guest,
		openServer5Guest,
		unixWare7Guest,
		dosGuest,
		otherGuest,
		otherGuest64,
		EndOther
	}
}
