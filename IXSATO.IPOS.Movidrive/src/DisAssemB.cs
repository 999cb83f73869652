namespace IXSATO.IPOS.Movidrive
{
	/// <summary>
	/// Summary description for DisAssemB.
	/// </summary>
	public class DisAssemB : DisAssemNet
	{
		/// <summary>
		/// Variant B: at most 8000 program words and 1024 variables.
		/// </summary>
		public DisAssemB()
		{
			LEN_HEXPROG = 8000;
			ANZ_IPOSVARS = 1024;
		}
	}
}
