namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public interface IHashGenerator
    {
        /// <summary>
        /// Empty when the file cannot be read.
        /// </summary>
        string GenerateFileHash(string filePath);
    }
}
