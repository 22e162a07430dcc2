/*
 * Observer whose ModelStateChanged clUploadModel.Notify calls, through Invoke for off-thread
 * UserControls.
 */
namespace MetroToolBox
{
	public interface IUploadModelObserver
	{
		void ModelStateChanged();
	}
}
