namespace MetroToolBox
{
	/// <summary>
	/// Subject side of the upload model observer pattern.
	/// </summary>
	public interface IUploadModelSubject
	{
		// Interface pour ajouter, enlever et update les observer
		void AddObserver(IUploadModelObserver pObserver);
		void RemoveObserver(IUploadModelObserver pObserver);
		void Notify();
	}
}
