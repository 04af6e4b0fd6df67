/*
 * Single-instance modes: NotInited is zero and ForEveryUser is 0x01.
 */
namespace Norrano.Shell
{
	public enum SingleInstanceModes
	{
		NotInited = 0,

		ForEveryUser = 0x01
	}
}
