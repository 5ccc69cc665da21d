/*
 * Device utilities for the game. Each method forwards to the PelriLorInternalAdapter singleton
 * only on an iPhone or Android player. Elsewhere, void methods do nothing and value methods return
 * a fixed default. On device, results come back unchanged from the adapter.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternalSDKManagerScript
{
	public InternalSDKManagerScript() {}

	// @android
	public void setGameObjectNameForInternal(string gameObjectName) 
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().setGameObjName(gameObjectName);
		}
	}

	public void popAlertDialog(string message) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().popAlertDialog(message);
		}
	}

	public bool checkNetworkAvailable()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance().checkNetworkAvailable();
		}
		// Off device the network is reported as unavailable.
		return false;
	}

	public bool isTablet()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance().isTablet();
		}
		return false;
	}

	public void showMoreGames()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance ().showMoreGames ();
		}
	}

	public void doNewsBlast()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().doNewsBlast();
		}
	}

	public void refreshDCIM(string sFileDir)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance ().refreshDCIM (sFileDir);
		}
	}

	public string getSDCardPath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance ().getSdcardPath ();
		}
		// Off device the result is an empty string rather than null.
		return string.Empty;
	}

	public void makeToast(string message)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance ().makeToast(message);
		}
	}

	public int listAssetFiles(string path)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance ().listAssetFiles(path);
		}
		// Zero when not on device. On device the count is whatever the native listAssetFiles
		// returns for path.
		return 0;
	}

	//@android
	public void saveToAlbum(byte[] imageBytes, int dataLength, string dir)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			// dataLength is not used, and the whole imageBytes array is written. The path or null
			// returned by saveImageToAlbum is not passed back to the caller.
			PelriLorInternalAdapter.getInstance ().saveImageToAlbum(dir, imageBytes);
		}
	}

	//@android
	public float densityScale()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance ().densityScale ();
		}
		// Off device this returns 0 rather than a scale of 1.
		return 0;
	}

	//@android
	public void rateUs() 
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().rateUs();
		}
	}

	//@android
	//@ios
	public void sendEmail(string subject, string body) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().sendEmail(subject, body);
		}
	}

	public void sendEmailAndFilePic(string subject, string message, string fileName) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			// fileName is passed to the native call as its image file path argument.
			PelriLorInternalAdapter.getInstance().sendEmailAndFilePic(subject, message, fileName);
		}
	}

	//@android
	//@ios
	public void endSession() {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().endSession();
		}
	}
}
