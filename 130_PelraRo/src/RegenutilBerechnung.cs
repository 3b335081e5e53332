/*
 * Options selecting the support data kind, the Euler order and the depth method that
 * RegenUtil.CreateEuler switches on.
 */
namespace PelraRo
{
	public enum DatenTyp {
		Kostra			= 1,
		Direkteingabe	= 2
	};

	public enum EulerTyp {
		Euler1	= 1, 
		Euler2	= 2
	};

	public enum MengeVerfahren {
		Kostra		= 1,
		Reinhold	= 2,
	}

	public enum RegenMenge
	{
		Kostra			= 0,
		Zeitbeiwert		= 1
	}

}
