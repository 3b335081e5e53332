/*
 * Declares program name and version properties; Version3 is read-only.
 */
namespace Evdania.Basestructures
{
	public interface IEvdaniaProgInfo
	{
		string Programm { get; set; }
		string Version { get; set; }
		string Version3 { get; }
	}
}
