namespace IXSATO.VarData.Interpreter
{
    /// <summary>
    /// Callback Function for uploading data.
    /// Delegate for the callback upload function
    /// The result for uploading the structure
    /// will be set after upload.
    /// </summary>
    public delegate void UploadCallback(int Result);
}
