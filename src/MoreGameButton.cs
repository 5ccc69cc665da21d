/*
 * Sprite-and-collider button that loads a background image and an app icon from local file paths
 * reported by PluginManager.Instance.moreGame, scales them to fixed pixel sizes, and calls
 * moreGame.show when a tap both starts and ends on it. The large variant pins itself near the
 * bottom-right of the screen and swaps its icon every seven seconds through an index shared by all
 * instances; the small variant loads a single image. The public string-argument callbacks reload
 * the images and pause or resume the icon swapping.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.EventSystems;

[RequireComponent (typeof(SpriteRenderer), typeof(BoxCollider2D))]
public class MoreGameButton : MonoBehaviour,IMoreGameInterface {

	[HideInInspector]
	public bool isMoreGameShowing = false;
	/// <summary>
	/// True between a press that hit this button and the matching release.
	/// </summary>
	private bool _isDown;
	private GameObject _childIconObj;

	//background, also icons background
	public Material material;
	//传null，将使用Camera mainCamera.
	[Tooltip("如果为null，则使用mainCamera.")]
	public Camera rayCastCamera;
	LayerMask rayCastMask;

	private SpriteRenderer _spriteRenderer;
	private BoxCollider2D _boxCollider2D;

	[Tooltip("small用于非首页, 首页用应该为false")]
	public bool isSmall;

	[Tooltip("是否自动加载，如果为false，需要调用RequestButtonInfo请求加载")]
	public bool AutoLoad = true;

	[Tooltip("点击音效")]
	public AudioClip clickSound;

	/// <summary>
	/// Target sizes in pixels at 100 pixels per unit: scale is target divided by texture size, so a
	/// 206x284 button image gets scale 0.5 on both axes and shows at 103x142.
	/// </summary>
	Vector2 buttonSizeInHome = new Vector2(103,142);
	Vector2 buttonSizeNotInHome = new Vector2(90,96);
	Vector2 IconSize = new Vector2(160,160);

	/// <summary>
	/// Static, so every instance advances the same position; it wraps to 0 once it reaches the list
	/// length.
	/// </summary>
	static int _iconIndex = 1;

	public UnityEvent moreGameDidAppear = new UnityEvent();
    public UnityEvent moreGameDidDisappear = new UnityEvent();
    public UnityEvent onClick = new UnityEvent ();

    IEnumerator Start () {
    
        // Destroy only takes effect at the end of this frame, and the coroutine does not resume
        // past the yield once the object is gone.
        Destroy(gameObject); //禁用
        yield return null;
		name = "MoreGameButton";

		_spriteRenderer = GetComponent<SpriteRenderer>();
		_boxCollider2D = GetComponent<BoxCollider2D> ();
		// Stays off until a button sprite has loaded, so taps cannot land on an empty button.
		_boxCollider2D.enabled = false;
		// NameToLayer returns -1 when no layer has that name, and -1 as a mask has every bit set,
		// so the raycast tests all layers.
		rayCastMask = LayerMask.NameToLayer ("Everything");

		_childIconObj = new GameObject ("ChildIcon");
		_childIconObj.transform.parent = transform;

		SpriteRenderer childSr = _childIconObj.AddComponent<SpriteRenderer> ();
		childSr.sortingLayerName = _spriteRenderer.sortingLayerName;
		childSr.sortingOrder = _spriteRenderer.sortingOrder;
		childSr.sprite = null;
		if (!isSmall && material != null) {
			childSr.material = material;
		}
		// Raised 0.34 units inside the button and nudged toward the camera so it draws over the
		// background at equal sorting order.
		_childIconObj.transform.localPosition = new Vector3 (0, 0.34f, -0.001f);

		if (!rayCastCamera) {
			rayCastCamera = Camera.main;
		}
		PluginManager.Instance.moreGame.setGameObjectNameForMGM (gameObject.name);
		if (AutoLoad) {
			RequestButtonInfo ();
		}
		yield return new WaitForSeconds (0.01f);
		if (!isSmall) {
			float scale = 1;
			if (transform.parent) {
				scale = transform.parent.localScale.x;
			}
			Vector3 camPos = Camera.main.transform.position;
			float leftScreenPos = -Camera.main.ScreenToWorldPoint (new Vector3 (-Screen.width / 2f, 0, 0)).x;
			float bottomScreenPos = -Camera.main.ScreenToWorldPoint (new Vector3 (0, -Screen.height / 2f, 0)).y;
			// For an orthographic camera this lands on the bottom-right screen corner: with the
			// camera at x 0 and half-width 5, the first term is 10 and (10+0)/2 = 5; the offset
			// then moves it 0.66 left and 1.54 up, scaled by the parent's x scale.
			transform.position = new Vector3 ((leftScreenPos + camPos.x * 3) / 2f, (-bottomScreenPos + camPos.y) / 2f, transform.position.z) + new Vector3 (-0.66f, 1.54f, 0) * scale;

		}
	}

	/// <summary>
	/// 默认是自动加载，如果设置AutoLoad为false，则需要调用这个方法
	/// </summary>
	public void RequestButtonInfo () {
		//只在Android和iOS平台下才运行
		if (Application.platform != RuntimePlatform.IPhonePlayer && 
			Application.platform != RuntimePlatform.Android)
			return;
		
		// Refreshes first, then reads whatever paths are available now;
		// OnMoreGameDownloadImagesFinished calls UpdateButtonTexture again later.
		PluginManager.Instance.moreGame.refresh ();
		UpdateButtonTexture ();
		if (!isSmall) {
			// First swap after 7 s, then every 7 s; OnMoreGameDidAppear cancels it and
			// OnMoreGameDidDisappear restarts it.
			InvokeRepeating ("ChangeIcons", 7, 7);
		}
	}

    bool IsInputHitMoregame()
    {
        // A zero direction with distance 0 makes this a point test at the pointer's world
        // position; on touch devices Input.mousePosition follows the touch under Unity's default
        // mouse simulation.
        RaycastHit2D[] hits = Physics2D.RaycastAll(rayCastCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 0, rayCastMask.value);
        foreach (RaycastHit2D hit in hits)
        {
            Debug.Log("hit:" + hit.collider.gameObject.name);
            if (hit && hit.collider.gameObject == gameObject)
            {
                return true;
            }
        }
        return false;
    }

	// Update is called once per frame
	void Update () {
        // With no touches nothing runs, so plain mouse clicks are ignored, as are two or more
        // simultaneous touches.
        if (Input.touchCount == 0) { return; }
        if (Input.touchCount < 2) {
            // A new press over a UGUI element is dropped, but a press already in progress may
            // still be released.
            if (!_isDown && CheckMouseOnUGUI())
            {
                return;
            }
            
            if (Input.GetMouseButtonDown(0))
            {
                if (!_isDown && IsInputHitMoregame())
                {
                    _isDown = true;
                    OnMouseDownHandler();
                }
            }
            else if (_isDown && Input.GetMouseButtonUp(0))
            {
                _isDown = false;
                // Restores the colour darkened on press; a release off the button does only this.
                if (_spriteRenderer.sprite != null)
                {
                    _spriteRenderer.color = Color.white;
                }
                if (IsInputHitMoregame())
                {
                    OnMouseUpHandler();
                }
            }
        }
    }

	//检查鼠标是否在UGUI上面
	bool CheckMouseOnUGUI () {
		if (EventSystem.current) {
			if (Input.touchSupported && Input.touchCount > 0) {
				for (int i = 0; i < Input.touchCount; i++) {
					// Any touch over UI counts, not only the first.
					if(EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId)){
					return true;
                    }
				}
				return false;
			} else {
				return EventSystem.current.IsPointerOverGameObject ();
			}
		}
		return false;
	}

	//跟MoreGame1.cs回调使用
	public void OnMoreGameDownloadImagesFinished (string message)
	{
        Debug.Log("OnMoreGameDownloadImagesFinished:" + message);
        UpdateButtonTexture ();
	}

    public void OnMoreGameDidAppear (string message)
	{
		isMoreGameShowing = true;
		CancelInvoke ("ChangeIcons");

		if (moreGameDidAppear!=null) {
			moreGameDidAppear.Invoke ();
		}
	}
    public void OnMoreGameDidDisappear (string message)
	{
		isMoreGameShowing = false;
		if (!isSmall) {
			InvokeRepeating ("ChangeIcons", 7, 7);
		}

		if (moreGameDidDisappear!=null) {
			moreGameDidDisappear.Invoke ();
		}
	}

	void UpdateButtonTexture () {
		if (isSmall) {
			string path = PluginManager.Instance.moreGame.getSmallButtonImagePath();
			// An empty path means the image is not available yet, so the current sprite is kept.
			if (path.Length == 0) {
				return;
			}
			Debug.Log("small path"+path);
			path = "file://" + path.Replace ("//", "/");

			StartCoroutine (LoadTextureForSpriteRender (path, _spriteRenderer, () => {
				_boxCollider2D.enabled = true;
				Rect spriteRect = _spriteRenderer.sprite.textureRect;
				transform.localScale = new Vector3 (buttonSizeNotInHome.x / spriteRect.width, buttonSizeNotInHome.y / spriteRect.height, 1);
				// The collider takes the sprite's unscaled size in units at 100 pixels per unit;
				// the transform scale then shrinks it with the sprite.
				_boxCollider2D.size = new Vector2 (spriteRect.width / 100, spriteRect.height / 100);
				Debug.Log("box collider size(" + _boxCollider2D.size.x + ", "+_boxCollider2D.size.y+")");
			}));

			// Cancelling first keeps a single 7-second schedule when this runs again.
			CancelInvoke ("ShowParticleNoSound");
			InvokeRepeating ("ShowParticleNoSound", 7, 7);
		} else {
			string appIconPath = PluginManager.Instance.moreGame.getFirstAppIconPath();
			string buttonImagePath = PluginManager.Instance.moreGame.getButtonImagePath();
			Debug.Log ("appIconPath:"+appIconPath+"len:"+appIconPath.Length+"\nbuttonImagePath:"+buttonImagePath+buttonImagePath.Length);
			// Both the button image and the icon must be available before either is loaded.
			if (appIconPath.Length == 0 || buttonImagePath.Length == 0) {
				return;
			}
            appIconPath = "file://" + appIconPath.Replace ("//", "/");
            buttonImagePath = "file://" + buttonImagePath.Replace ("//", "/");
            Debug.Log("appIconPath:" + appIconPath + "\nbuttonImagePath:" + buttonImagePath);
			StartCoroutine (LoadTextureForSpriteRender (buttonImagePath, _spriteRenderer, () => {
				_boxCollider2D.enabled = true;
				Rect spriteRect = _spriteRenderer.sprite.textureRect;
				transform.localScale = new Vector3 (buttonSizeInHome.x / spriteRect.width, buttonSizeInHome.y / spriteRect.height, 1);
				_boxCollider2D.size = new Vector2 (spriteRect.width / 100, spriteRect.height / 100);
			}));

			StartCoroutine (LoadTextureForSpriteRender (appIconPath, _childIconObj.GetComponent<SpriteRenderer> (),
				() => {					
					Rect sprRect = _childIconObj.GetComponent<SpriteRenderer> ().sprite.textureRect;
					_childIconObj.transform.localScale = new Vector3 (IconSize.x / sprRect.width, IconSize.y / sprRect.height, 1);
				}));
		}
	}

	void ChangeIcons ()
	{
		Debug.Log ("ChangeIcons");
		List<string> iconPaths = PluginManager.Instance.moreGame.getIconsPath ();
		if (iconPaths == null || iconPaths.Count == 0) {
			return;
		}
		// With three paths, index 3 wraps to 0, so iconPaths[0] is shown and the index becomes 1.
		if (_iconIndex >= iconPaths.Count) {
			_iconIndex = 0;
		}
		string appIconPath = iconPaths [_iconIndex];
		if (appIconPath.Length == 0) {
			appIconPath = PluginManager.Instance.moreGame.getFirstAppIconPath ();
		}
		if (appIconPath.Length == 0) {
			return;
		}
		// If the background never loaded, it is retried on each cycle.
		if (_spriteRenderer.sprite == null) {
			string buttonImagePath = PluginManager.Instance.moreGame.getButtonImagePath ();
			Debug.Log ("buttonImagePath:" + buttonImagePath+ buttonImagePath.Length);
			if (buttonImagePath.Length != 0) {
                buttonImagePath = "file://" + buttonImagePath.Replace ("//", "/");
                StartCoroutine (LoadTextureForSpriteRender (buttonImagePath, _spriteRenderer, () => {
					Rect spriteRect = _spriteRenderer.sprite.textureRect;
					transform.localScale = new Vector3 (buttonSizeInHome.x / spriteRect.width, buttonSizeInHome.y / spriteRect.height, 1);
					_boxCollider2D.size = new Vector2 (spriteRect.width / 100, spriteRect.height / 100);
					Debug.Log("buttonImagePath:"+spriteRect.width+"," + spriteRect.height+", Scale:"+transform.localScale.x);
				}));
			}
		} else {
			Debug.Log ("ChangeIcons _spriteRenderer.sprite is not null");
		}

		// Fades the icon out over 0.3 s, collapses it to zero scale while the new texture loads,
		// then restores full alpha and rescales it to IconSize.
		_childIconObj.transform.GetComponent<SpriteRenderer>().DOFade(0,0.3f).OnComplete(()=>{
            _childIconObj.transform.localScale = new Vector3 (0, 0, 0);
			StartCoroutine (LoadTextureForSpriteRender ("file://" + appIconPath, _childIconObj.GetComponent<SpriteRenderer> (), () => {
				_childIconObj.transform.GetComponent<SpriteRenderer>().DOFade(1,0f);
				Rect spriteRect = _childIconObj.GetComponent<SpriteRenderer> ().sprite.textureRect;
				_childIconObj.transform.localScale = new Vector3 (IconSize.x / spriteRect.width, IconSize.y / spriteRect.height, 1);
			}));
		});

		// Advances at once, before the fade and load finish.
		_iconIndex++;
	}

	void OnMouseDownHandler ()
	{
        // While the panel is showing, a press still sets _isDown but gets no grey highlight.
        if (isMoreGameShowing)
        {
            return;
        }
        if (_spriteRenderer.sprite != null)
        {
            _spriteRenderer.color = Color.gray;
        }
	}

	void OnMouseUpHandler ()
	{
		if (clickSound) {
			AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position);
		}

		onClick.Invoke ();

        // Click sound and onClick fire before this call.
        PluginManager.Instance.moreGame.show(2);
	}

	IEnumerator LoadTextureForSpriteRender (string url, SpriteRenderer sr, System.Action callBack = null)
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			Texture2D texture = www.textureNonReadable;
			if (texture != null) {
				if (sr.sprite && sr.sprite.texture) {
					// The previous sprite and its texture are destroyed right away so repeated
					// reloads do not keep old textures alive.
					DestroyImmediate (sr.sprite.texture, false);
					DestroyImmediate (sr.sprite, false);
				}
				// Pivot at the centre and 100 pixels per unit; the size maths in the callbacks
				// depend on that 100.
				sr.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), Vector2.one * 0.5f, 100, 0, SpriteMeshType.FullRect);
			}
		}
        // Runs after the request whether or not a new sprite was set.
        if (callBack != null)
        {
            callBack();
        }
		www.Dispose ();
	}
}
