/*
 * Detail levels run from Lowest at 0 to Highest at 4, so numeric comparison follows level.
 */
namespace FUSE.CLI
{
	public enum ShaderDetail
	{
		Lowest = 0,
		Low = 1,
		Medium = 2,
		High = 3,
		Highest = 4,
	}
}
