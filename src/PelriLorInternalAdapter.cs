/*
 * Device utility adapter over the native internal interface object from AndroidHelper. Most
 * methods are one-line calls by Java method name. saveImageToAlbum asks Java for the storage root,
 * writes the PNG bytes with System.IO, then calls refreshDCIM with the new file's path.
 * getTexture2D captures the screen without touching Java.
 */
using UnityEngine;
using System;
using System.IO;

public class PelriLorInternalAdapter
{
	private PelriLorInternalAdapter() { }

	private static PelriLorInternalAdapter _instance;
	private string _gameObjName;

	private static string _methodDoNewsBlast = "doNewsBlast";
	/// <summary>
	/// This native name is setGameObjectName, unlike the setGameObjName used by the ads and
	/// analytics managers.
	/// </summary>
	private static string _methodSetGameObjName = "setGameObjectName";
	private static string _methodRateUs = "rateUs";
	private static string _methodDissmissRateUs = "dissmissRateUs";
	private static string _methodIsRated = "isRate";
	private static string _methodOpenWithUrl = "openUrl";
	private static string _methodRefreshDCIM = "refreshDCIM";
	private static string _methodGetSdPath = "getSdCardPath";
	private static string _methodPopAlertDialog = "popAlertDialog";
	private static string _methodSendEmail = "sendMailByIntent";
	private static string _methodSendEmailAndPic = "sendEmailAndFilePic";
	private static string _methodShowMoreGames = "showMoreGame";
	private static string _methodMakeToast = "makeToast";
	private static string _methodCheckNetworkAvailable = "checkNetworkAvailable";
	private static string _methodIsTablet = "isTablet";
	private static string _methodDensityScale = "densityScale";
	private static string _methodEndSession = "endSession";
	private static string _methodListAssetFiles = "listAssetFiles";

	public static PelriLorInternalAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorInternalAdapter();
		}
		return _instance;
	}

	public void setGameObjName(string name) {
		AndroidHelper.getInternalAndroidObject().Call(_methodSetGameObjName, name);
	}

	public void doNewsBlast() {
		AndroidHelper.getInternalAndroidObject().Call(_methodDoNewsBlast);
	}

	/// <summary>
	/// Empty body; no native call is made.
	/// </summary>
	public void cancelShowNewsBlast() {
	}

	public void rateUs() {
		AndroidHelper.getInternalAndroidObject().Call(_methodRateUs);
	}

	public void dissmissRateUs() {
		AndroidHelper.getInternalAndroidObject().Call(_methodDissmissRateUs);
	}

	public bool isRated() {
		return AndroidHelper.getInternalAndroidObject().Call<bool>(_methodIsRated);
	}

	public void openUrl(string url) {
		AndroidHelper.getInternalAndroidObject().Call(_methodOpenWithUrl, url);
	}

	public string getSdcardPath() {
		return AndroidHelper.getInternalAndroidObject().Call<string>(_methodGetSdPath);
	}

	public string saveImageToAlbum(string dir, byte[] data) 
	{
		// Stays null when the storage path or the data is null, or when an IOException is thrown,
		// so a null return means nothing was saved.
		string destPath = null;
		try {
			string sdPath = getSdcardPath();
			if (sdPath != null && data != null) {
				// create a new directory
				string picDir = sdPath + "/" + dir;
				if (!Directory.Exists(picDir)) {
					Directory.CreateDirectory(picDir);
				}
				// Fourteen digits from year down to second. A second save within the same second
				// gets the same name, and WriteAllBytes overwrites the first file.
				string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
				destPath = picDir + "/" + fileName;
				// refreshDCIM is called with the full path only after this write returns, so Java
				// is told about a complete file.
				File.WriteAllBytes(destPath, data);
				// reflush
				refreshDCIM(destPath);
			}
		} catch (IOException) {
			// Only IOException is caught; other exceptions, such as UnauthorizedAccessException,
			// propagate to the caller.
			destPath = null;
		}
		return destPath;
	}

	public void sendEmail(string subject, string message) {
		AndroidHelper.getInternalAndroidObject().Call(_methodSendEmail, subject, message);
	}

	public void sendEmailAndFilePic(string subject, string message, string imageFilePath) {
		AndroidHelper.getInternalAndroidObject().Call(_methodSendEmailAndPic, subject, message, imageFilePath);
	}

	public void showMoreGames()
	{
		AndroidHelper.getInternalAndroidObject ().Call (_methodShowMoreGames);
	}

	public void refreshDCIM(string filePath){
		AndroidHelper.getInternalAndroidObject ().Call (_methodRefreshDCIM, filePath);
	}

	public void makeToast(string message)
	{
		AndroidHelper.getInternalAndroidObject ().Call(_methodMakeToast, message);
	}

	public bool checkNetworkAvailable()
	{
		return AndroidHelper.getInternalAndroidObject ().Call<bool>(_methodCheckNetworkAvailable);
	}

	public bool isTablet()
	{
		return AndroidHelper.getInternalAndroidObject ().Call<bool> (_methodIsTablet);
	}

	public float densityScale()
	{
		return AndroidHelper.getInternalAndroidObject ().Call<float> (_methodDensityScale);
	}

	public int listAssetFiles(string path)
	{
		return AndroidHelper.getInternalAndroidObject().Call<int>(_methodListAssetFiles, path);
	}

	public void endSession()
	{
		AndroidHelper.getInternalAndroidObject().Call (_methodEndSession);
	}

	public void popAlertDialog(string message) {
		AndroidHelper.getInternalAndroidObject().Call(_methodPopAlertDialog, message);
	}

	public Texture2D getTexture2D() 
	{
		int width = Screen.width;
		int height = Screen.height;
		// RGB24 with no mipmaps, sized to the screen; the caller owns the returned texture.
		Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
		// ReadPixels copies from the currently active render target, so the frame must already be
		// rendered when this runs.
		texture.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
		// Compress(false) uses the faster, lower-quality compression, and Apply then uploads the
		// pixels to the GPU.
		texture.Compress(false);
		texture.Apply();
		return texture;
	}
}
