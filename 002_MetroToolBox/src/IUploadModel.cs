namespace MetroToolBox
{
    /// <summary>
    /// Marks a firmware upload model; its views reach it through IUploadModelSubject.
    /// </summary>
    public interface IUploadModel
    {
    }
}
