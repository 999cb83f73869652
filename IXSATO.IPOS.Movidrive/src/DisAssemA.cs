/*
 * Sizes the shared disassembler for 4096-word programs and 512 variables.
 */
namespace IXSATO.IPOS.Movidrive
{
	public class DisAssemA : DisAssemNet
	{
		public DisAssemA()
		{
			LEN_HEXPROG = 4096;
			ANZ_IPOSVARS = 512;
		}
	}
}
