/*
 * Covers the screen with an intro image while two dataset files are copied from streaming assets
 * into persistent storage, then on Android looks for the main expansion (OBB) file through
 * GooglePlayDownloader. If the file is found, loadLevel opens it through the WWW cache and
 * switches to nextScene. If it is not found, a popup offers to fetch it: the no button kills the
 * process, and the yes button starts the fetch and a polling coroutine. The coroutines and OnGUI
 * coordinate only through the boolean fields, and when a fetched file appears those flags send
 * OnGUI back through extraction and then into loadLevel.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class DownloadObb : MonoBehaviour {

	//--인트로 이미지
	public Texture2D introImage;
	Rect introImageRect;
	GUIStyle introImegeStyle;

	/// <summary>
	/// Set by OnGUI on each pass once the copy has finished; both polling coroutines read it, and
	/// both are only started after it has been set.
	/// </summary>
	string expPath;
	bool alreadyLogged;

	/// <summary>
	/// Guards the WWW load in loadLevel, so the expansion file is opened at most once even if
	/// loadLevel is started more than once.
	/// </summary>
	bool downloadStarted;
	bool downloadEnd = false;
	bool datfileCopy = false;
	bool isExistObbfile = false;
	/// <summary>
	/// Set by OBBDowndloadCheck once the fetched file is visible; together with OBBDowndloadStart
	/// it makes OnGUI rerun the extraction and then start loadLevel.
	/// </summary>
	bool datfileStart = false;
	bool loadLevelStart = false;
	/// <summary>
	/// Becomes true as soon as the yes button starts OBBDowndloadCheck, which stops OnGUI from
	/// raising the popup again.
	/// </summary>
	bool OBBDowndloadStart = false;
	//--Resume Game Resource Texture
	public Texture2D popupTexture;
	public Texture2D yesNTexture;
	public Texture2D yesFTexture;
	public Texture2D noNTexture;
	public Texture2D noFTexture;
	public Texture2D bgTexture;
	
	GUIStyle popupStyle;
	GUIStyle yesStyle;
	GUIStyle noStyle;
	GUIStyle bgStyle;
	
	Rect popupRect;
	Rect yesRect;
	Rect noRect;
	Rect bgRect;
	
	string nextScene = "Menu";
	bool isPlayIntro = true;

	// Use this for initialization
	void Start () {
		//로딩시 인트로 이미지 셋팅
		introImegeStyle = new GUIStyle();
		introImegeStyle.alignment = TextAnchor.MiddleCenter;
		introImegeStyle.normal.background = introImage;
		
		introImageRect = new Rect(0, 0, Screen.width, Screen.height);

		StartCoroutine( ExtractObbDatasets() );
		
		popupStyle = new GUIStyle();
		popupStyle.alignment = TextAnchor.MiddleCenter;
		popupStyle.normal.background = popupTexture;
		
		yesStyle = new GUIStyle();
		yesStyle.alignment = TextAnchor.MiddleCenter;
		yesStyle.normal.background = yesNTexture;
		yesStyle.active.background = yesFTexture;
		
		noStyle = new GUIStyle();
		noStyle.alignment = TextAnchor.MiddleCenter;
		noStyle.normal.background = noNTexture;
		noStyle.active.background = noFTexture;
		
		bgStyle = new GUIStyle();
		bgStyle.alignment = TextAnchor.MiddleCenter;
		bgStyle.normal.background = bgTexture;
		
		// Both popup sizes come from the screen width, so its shape stays fixed, and the popup is
		// centred; on a screen 1280 wide it is 483.84 by about 551.9 pixels.
		float stageWidth = Screen.width*37.8f/100;
		float stageHeight = Screen.width*0.4312f;
		
		float stageX = (Screen.width-stageWidth)/2;
		float stageY = (Screen.height-stageHeight)/2;
		popupRect = new Rect(stageX, stageY, stageWidth, stageHeight);
		
		// The buttons keep their texture's pixel size and sit 10 pixels in from the popup's lower
		// corners, with no on the left and yes on the right.
		stageWidth = yesNTexture.width;
		stageHeight = yesNTexture.height;
		
		stageX = popupRect.x+10;
		stageY = popupRect.y+popupRect.height-stageHeight-10;
		noRect = new Rect(stageX, stageY, stageWidth, stageHeight);
		
		stageX = popupRect.x+popupRect.width-stageWidth-10;
		yesRect = new Rect(stageX, stageY, stageWidth, stageHeight);
		
		stageWidth = Screen.width;
		stageHeight = Screen.height;
		
		stageX = 0;
		stageY = 0;
		bgRect = new Rect(stageX, stageY, stageWidth, stageHeight);
	}
	
	void OnGUI()
	{
		// Drawn first on every GUI pass, so the background, popup and buttons drawn later paint
		// over it.
		GUI.Label(introImageRect, string.Empty, introImegeStyle);
		
		// Nothing inside this block runs until ExtractObbDatasets has copied its files and set
		// datfileCopy.
		if(datfileCopy)
		{
			if(!GooglePlayDownloader.RunningOnAndroid())
			{
				GUI.Label(new Rect(10, 10, Screen.width-10, 20), "Use GooglePlayDownloader only on Android device!");
				return;
			}
			
			//-- 패키지 경로를 체크
			expPath = GooglePlayDownloader.GetExpansionFilePath();		
			
			if (expPath == null)
			{
				GUI.Label(new Rect(10, 10, Screen.width-10, 20), "External storage is not available!");
			}
			else
			{
				//-- 메인 OBB 파일의 저장 경로를 체크
				var mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);

				// The logging and the first loadLevel start happen only on the first pass after
				// the copy; the Substring drops the first expPath.Length characters of mainPath.
				if (!alreadyLogged) {
					alreadyLogged = true;
					Debug.Log("expPath = "+expPath);
					Debug.Log("Main = "+mainPath);
					if(mainPath != null)
						Debug.Log("Main = "+mainPath.Substring(expPath.Length));
					if(mainPath != null)
					{
						StartCoroutine( loadLevel() );
						
					}
				}
				
				//-- 메인 OBB 파일의 저장 경로가 감지 되지 않으면
				if(mainPath == null && !OBBDowndloadStart)
				{
					isExistObbfile = true;
				}
			}
			
			// Reached after a fetched file has been found and the files copied again; loadLevel
			// sets loadLevelStart at once, so this starts it only once.
			if(datfileStart && !loadLevelStart)
			{
				StartCoroutine( loadLevel() );
			}
			else if(isPlayIntro && downloadEnd && loadLevelStart)
			{
				Application.LoadLevel(nextScene);
			}
			
			// 다운로드 유도
			if(isPlayIntro && isExistObbfile)
			{
				GUI.Label(bgRect, string.Empty, bgStyle);
				GUI.Label(popupRect, string.Empty, popupStyle);
				
				if (GUI.Button(noRect, string.Empty, noStyle)) 
				{
					System.Diagnostics.Process.GetCurrentProcess().Kill();
				}

				if (GUI.Button(yesRect, string.Empty, yesStyle)) 
				{
					// Clearing the flag hides the popup on the next pass; OBBDowndloadCheck sets
					// OBBDowndloadStart before its first yield, so the missing-file check above
					// will not raise the popup again.
					isExistObbfile = false;
					GooglePlayDownloader.FetchOBB();
					StartCoroutine( OBBDowndloadCheck() );
				}
			}
		}
		// While datfileCopy stays false after a fetch, this starts ExtractObbDatasets on each GUI
		// pass until one run sets datfileCopy.
		if(datfileStart && !datfileCopy && OBBDowndloadStart)
		{
			StartCoroutine( ExtractObbDatasets() );
		}
	}
	
	/// <summary>
	/// Marks itself started first, then polls the main OBB path every half second and keeps waiting
	/// for as long as none exists.
	/// </summary>
	protected IEnumerator loadLevel() {
		
		loadLevelStart = true;
		// 1. 실제 배포 파일을 바로 내려받기
		string mainPath;
		do
		{
			yield return new WaitForSeconds(0.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			Debug.Log("waiting mainPath = "+mainPath);
		}
		while( mainPath == null );
		
		// On an error the load only logs, which leaves the intro image on screen; on success it
		// loads nextScene when isPlayIntro is set and records downloadEnd when it is not.
		if (!downloadStarted)
		{
			downloadStarted = true;
			string uri = "file://" + mainPath;
			
			Debug.Log("downloading = " + uri);
			// The local path becomes a file URI so that WWW can read it; 0 is the cache version
			// passed to LoadFromCacheOrDownload.
			WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
			yield return www;
			
			if (www.error != null)
			{
				Debug.Log("wwww error = "+www.error);
			}
			// 2. 내려받았다면 다음 장면으로 이동
			else if(isPlayIntro)
			{
				Application.LoadLevel(nextScene);
			}
			else
			{
				downloadEnd = true;
			}
		}
	}

	
	/// <summary>
	/// Polls every half second until the main OBB path exists, then clears datfileCopy and sets
	/// datfileStart, so OnGUI copies the files again before loading.
	/// </summary>
	protected IEnumerator OBBDowndloadCheck() {
		
		OBBDowndloadStart = true;
		string mainPath;
		do
		{
			yield return new WaitForSeconds(0.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			Debug.Log("waiting mainPath = "+mainPath);
		}
		while( mainPath == null );
		
		datfileStart = true;
		datfileCopy =  false;
	}
	
	private IEnumerator ExtractObbDatasets()
	{
		// List of all files to extract
		string[] filesInOBB =
		{
			"3D_Popup_Card.dat",
			"3D_Popup_Card.xml"
		};
		
		foreach (string filename in filesInOBB)
		{
			// Generate file path
			string uri = Application.streamingAssetsPath + "/QCAR/" + filename;
			string outputFilePath = Application.persistentDataPath + "/QCAR/" + filename;
			Debug.Log("Application.streamingAssetsPath = "+Application.streamingAssetsPath);
			// Create folder in PersistentDataPath if it does not already exist
			if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
			}
			
			// Use UnityEngine.WWW to open and save DataSet
			WWW www = new WWW(uri);
			yield return www;
			Save(www, outputFilePath);
			yield return new WaitForEndOfFrame();
		}
		
		// Set even when a file failed, because Save only logs failures, so OnGUI moves on in
		// either case.
		datfileCopy = true;
	}
	
	/// <summary>
	/// Saves a file retrieved with a UnityEngine.WWW object to PersistentDataPath
	/// </summary>
	/// <param name="www"></param>
	/// <param name="outputPath"></param>
	private void Save (UnityEngine.WWW www, string outputPath)
	{
		// Overwrites any existing copy on every run; a file that could not be read is not written.
		if (www.error != null)
		{
			Debug.Log("Failure!! - " + www.error);
			return;
		}
		File.WriteAllBytes(outputPath, www.bytes);
		if (File.Exists(outputPath))
		{
			Debug.Log("File successfully saved at: " + outputPath);
		}
		else
		{
			Debug.Log("Failure!! - File does not exist at: " + outputPath);
		}
	}
}
