/*
 * Callbacks the native more-games manager sends by name to the object that registered with it.
 */
public interface IMoreGameInterface
{
	void OnMoreGameDownloadImagesFinished(string message);
	void OnMoreGameDidAppear(string message);
	void OnMoreGameDidDisappear(string message);
}
