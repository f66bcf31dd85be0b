/*
 * Builds a horizontal strip of puzzle tiles and lets a touch drag it with momentum. Init registers
 * this object with the selector handler, takes one texture per puzzle from the puzzle handler's
 * images, lays out the tiles, and can run Execute at once; Update then calls Execute every frame.
 * Execute follows the held finger and records a velocity, ending the drag when that finger lifts.
 * Otherwise it starts a drag from a touch begun on screen and lets the strip glide and slow down.
 * Drag and glide both keep y at 0 and x between -LastPositionX and 0.
 */
using UnityEngine;

[System.Serializable]
public class ScrollableSelector : MonoBehaviour
{

	public bool DoLog;
	public bool InitOnAwake = true;
	public bool InitOnStart;
	public bool ExecuteOnInit = true;
	/// <summary>
	/// Execute returns at once until Init has run, so with both init flags off the strip never
	/// moves.
	/// </summary>
	private bool IsInitiated;
	public Camera TheOrtographicCamera;
	public Texture[] TheTileTextures;
	public int FreePuzzlesCount = 4;
	public GameObject TheTileGameObject;
	public GameObject TheLockedTileGameObject;
	/// <summary>
	/// Tiles are scaled to this fraction of the shorter screen side, measured in world units.
	/// </summary>
	public float TileSizeFactor = 0.9f;
	public float PointDistanceBetweenTiles = 10.0f;
	public Vector3 OldPosition;
	public Vector3 DragVelocity;
	/// <summary>
	/// Glide multiplies the velocity by VelocityDamping / 100 per second of gliding; with 0.8 the
	/// strip keeps 0.008 of its speed after one second.
	/// </summary>
	public float VelocityDamping = 0.8f;
	public Texture SelectorTileAlpha;
	public Plane CastedPlane;

	public GameObject DraggableGameObject;
	/// <summary>
	/// Gap between the strip and the touch point on the z = 0 plane, kept through a drag so the
	/// strip does not jump to the finger.
	/// </summary>
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Dragging;
	private Touch DraggingTouch;
	private int FingerId;
	private Collider ColliderComponent;
	/// <summary>
	/// X of the last tile, set by CreateMenu; Glide and DragMe never let the strip's x go below its
	/// negative.
	/// </summary>
	public float LastPositionX;
    //___________
    public void Log(string TheMessage)
    {
        if (DoLog) Debug.Log("ScriptName : " + TheMessage);
    }
    //___________
    public void Awake()
    {
        Log("Awake");
        if (InitOnAwake) Init();
    }
    //___________
    public void Start()
    {
        Log("Start");
        if (InitOnStart) Init();
    }

    //___________
    public void Init()
    {
        Log("Init");
        IsInitiated = true;
        // By default Init runs in Awake, so the handlers behind these static references must
        // already be set by then.
        opC_Sel_Global.opC_Sel_HandlerScript.TheSelector = gameObject;
        if (!TheOrtographicCamera) TheOrtographicCamera = Camera.main;
        // One tile texture per puzzle, taken from the shared image list through each puzzle's
        // ImageIndex, so puzzles can share an image. This replaces any textures set in the
        // Inspector.
        TheTileTextures = new Texture[opC_Puz_Global.opC_Puz_HandlerScript.Puzzles.Length];
        for (var i = 0; i < TheTileTextures.Length; i++)
        {
            var ImageIndex = opC_Puz_Global.opC_Puz_HandlerScript.Puzzles[i].ImageIndex;
            TheTileTextures[i] = opC_Puz_Global.opC_Puz_HandlerScript.Images[ImageIndex];
        }

        CreateMenu();
        if (!DraggableGameObject) DraggableGameObject = gameObject;
        if (ExecuteOnInit) Execute();
    }
    //___________
    public void Execute()
    {
        if (!IsInitiated) return;
        Log("Execute");

        if (Dragging)
        {
            // A finger that no longer appears yields a Canceled Touch, so the drag stops.
            DraggingTouch = FindTouchByFingerId(FingerId);
            if (DraggingTouch.phase == TouchPhase.Ended || DraggingTouch.phase == TouchPhase.Canceled)
            {
                StopDragMe();
            }
            else
            {
                DragMe();
            }
        }
        else
        {
            // A drag can start on the same frame in which Glide still moves the strip with its old
            // velocity.
            TryToStartDragMe();
            Glide();
        }
    }
    //___________
    public void Glide()
    {
        // Example: a 1/60 s frame multiplies the velocity by 0.008^(1/60), about 0.92, so decay
        // does not depend on frame rate.
        DragVelocity *= Mathf.Pow(VelocityDamping/100.0f, Time.deltaTime);
        var TargetPosition = DraggableGameObject.transform.position + DragVelocity * Time.deltaTime;
        TargetPosition.y = 0;
        TargetPosition.x = Mathf.Min(0, TargetPosition.x);
        TargetPosition.x = Mathf.Max(-LastPositionX, TargetPosition.x);
        DraggableGameObject.transform.position = TargetPosition;
    }

    //___________
    void Update()
    {
        Execute();
    }
    //___________
    public void CreateMenu()
    {

        var TheScreenResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
        var OrtographicCameraSize = TheOrtographicCamera.orthographicSize;
        // Pixels per world unit, because half the screen height spans orthographicSize units.
        // Example: 2048 px tall with size 5 gives 204.8.
        var Factor = (TheScreenResolution.y * 0.5f) / OrtographicCameraSize;
        var Scale = Vector3.one;
        var MinSize = Mathf.Min(TheScreenResolution.x, TheScreenResolution.y);

        // The shorter screen side in world units, then scaled by TileSizeFactor: 1536 / 204.8 =
        // 7.5, and 7.5 × 0.9 = 6.75.
        Scale *= MinSize / Factor;
        Scale *= TileSizeFactor;

        float TargetPoint = 32;
        // A 32-point gap, converted to pixels by the retina factor and then to world units. At 2
        // pixels per point and Factor 204.8 it is 64 / 204.8 = 0.3125.
        float Pixels = TargetPoint * GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        float WorldFactor = Pixels / Factor;

        Material NewTileMat2 = null;
        Renderer NewTileRendererComponent = null;
        GameObject NewTileGameObject = null;
        for (var i = 0; i < TheTileTextures.Length; i++)
        {

            // Only the first FreePuzzlesCount tiles use the unlocked prefab; every later tile uses
            // the locked one.
            if (i<FreePuzzlesCount) NewTileGameObject = (GameObject)Instantiate(TheTileGameObject);
            else NewTileGameObject = (GameObject)Instantiate(TheLockedTileGameObject);


            NewTileGameObject.transform.localScale = Scale;

            // Tiles step by Scale.x plus the gap, starting at 0. With the numbers above, tile 2
            // sits at x = 2 × (6.75 + 0.3125) = 14.125.
            var NewTilePosition = new Vector3(Scale.x + WorldFactor, 0, 0) * i;
            // After the loop this holds the last tile's x. With no textures it keeps its previous
            // value.
            LastPositionX = NewTilePosition.x;
            NewTileGameObject.transform.position = NewTilePosition;
            
            // A new material for each tile lets every tile hold its own texture; the mask texture
            // is optional.
            NewTileMat2 = new Material(Shader.Find("Op/MaskedUnlit"));
            NewTileMat2.SetTexture("_MainTex", TheTileTextures[i]);
            if (SelectorTileAlpha) NewTileMat2.SetTexture("_Mask", SelectorTileAlpha);
            NewTileRendererComponent = NewTileGameObject.GetComponent("Renderer") as Renderer;
            NewTileRendererComponent.material = NewTileMat2;

            // Keeping the world pose preserves the position and scale just set, whatever this
            // object's own transform is.
            NewTileGameObject.transform.SetParent(gameObject.transform, true);
            // Each tile is told its index; a tile with no receiver for the message is allowed.
            NewTileGameObject.SendMessage("SetIndexFromSendMessage", i, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Returns a default Touch in its Canceled phase when no touch has this finger id.
    /// </summary>
    public Touch FindTouchByFingerId(int FindFingerId)
    {
        var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
        Touch TheTouch = new Touch();
        TheTouch.phase = TouchPhase.Canceled;
        for (var i = 0; i < TheTouches.Length; i++)
        {
            if (TheTouches[i].fingerId == FindFingerId)
            {
                TheTouch = TheTouches[i];
                break;
            }
        }
        return TheTouch;
    }
    public void TryToStartDragMe()
    {
        var TheScreenResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        var TheScreenRect = new Rect(0, 0, TheScreenResolution.x, TheScreenResolution.y);
        if (!opC_To2_Global.opC_To2_HandlerScript) return;

        // Only the first returned id is followed; other touches are ignored until this drag ends.
        var TouchId = opC_To2_Gestures.TouchIdStartedInsideRect(TheScreenRect);

        if (TouchId.Length > 0)
        {
            FingerId = TouchId[0];
            DraggingTouch = FindTouchByFingerId(FingerId);
            StartDragMe();
        }
    }
    public void StartDragMe()
    {
        Log("StartDragMe");
        // Touches are projected onto the z = 0 plane, facing along world forward, to get world
        // points.
        CastedPlane = new Plane(Vector3.forward, Vector3.zero);

        SetOffset();
        // The drag's speed is measured from where the strip is now, not where an earlier drag
        // left off.
        OldPosition = DraggableGameObject.transform.position;
        Dragging = true;
    }
    //___________
    public void SetOffset()
    {
        var PreOffset = new Vector3(DraggingTouch.position.x, DraggingTouch.position.y, 0);

        OffsetDistance = DraggableGameObject.transform.position - ScreenPositionOnZeroZ(PreOffset);
    }
    //___________
    public void StopDragMe()
    {
        Dragging = false;
    }
    //___________
    public Vector3 ScreenPositionOnZeroZ(Vector3 ScreenPosition)
    {
        Ray TheRay = TheOrtographicCamera.ScreenPointToRay(ScreenPosition);

        float DistanceOnThePlane;
        var TheVector = Vector3.zero;
        // If the ray misses the plane, for example when it runs parallel to it, the origin is
        // returned.
        if (CastedPlane.Raycast(TheRay, out DistanceOnThePlane))
        {
            TheVector = TheRay.GetPoint(DistanceOnThePlane);
        }
        return TheVector;
    }
    public void DragMe()
    {
        var PreOffset = new Vector3(DraggingTouch.position.x, DraggingTouch.position.y, 0);

        var PlanedOnZeroZ = ScreenPositionOnZeroZ(PreOffset);


        var TragetPosition = PlanedOnZeroZ + OffsetDistance;
        // The velocity comes from the unclamped target, so dragging past an end still builds
        // speed, which Glide then clamps.
        DragVelocity = (TragetPosition - OldPosition) / Time.deltaTime;
        OldPosition = TragetPosition;
        // Same limits as Glide: y stays at 0 and x stays within [-LastPositionX, 0].
        TragetPosition.y = 0;
        TragetPosition.x = Mathf.Min(0, TragetPosition.x);
        TragetPosition.x = Mathf.Max(-LastPositionX, TragetPosition.x); 
        DraggableGameObject.transform.position = TragetPosition;
        
    }
}
