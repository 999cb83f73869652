using System;

namespace IXSATO.VarData.Interpreter
{
	/// <summary>
	/// Lädt alle VarData eines Gerätes in eine Datei; läuft in einem eigenen Thread und meldet
	/// das Ergebnis über den Callback.
	/// </summary>
	public class Upload
	{
		byte com;
		byte addr;
		string fileName;
		UploadCallback callback;

		public Upload(byte com, byte addr, string fileName, UploadCallback callback)
		{
			this.com = com;
			this.addr = addr;
			this.fileName = fileName;
			this.callback = callback;
		}

		public void VDAllUpload()
		{
			int result = VarDataNetWrapper.WAllVarDataUpload(com, addr, fileName);
			if (callback != null)
				callback(result);
		}
	}
}
