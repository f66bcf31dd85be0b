/*
 * Copies this component's inspector settings into the handler registered in opC_Puz_Global, which
 * lets a scene object choose the puzzle and assets that handler uses. It follows the same
 * Awake/Start/Init/Execute flags. Execute only assigns fields, so the values take effect on the
 * handler's next LoadPuzzle.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]

public class opC_Puz_WriteToHandler : MonoBehaviour
{

	public bool DoLog;

	public bool InitOnAwake = true;

	public bool InitOnStart;

	public bool ExecuteOnInit = true;

	private  bool IsInitiated;

	public  GameObject BackButtonPrefab;

	public  GameObject InstantiateOnFinish;

	public  GameObject BackgroundPrefab;

	public  GameObject PiecePrefab;

	public float PieceStartScaleFactor = 0.6f;

	public float CalculatedStartScaleFactor = 0.85f;

	public int PuzzleIndex;

	public  CLASS_ImageAndBoardIndexs[] Puzzles;

	public  Texture[] Images;

	public  CLASS_Puz_AlphaAndCordinates[] Boards;

	public  Texture[] Backgrounds;

	public  CLASS_Puz_AlphaAndCordinates[] PieceAtlases;

	public virtual void  Log(  string TheMessage )
	{
		if (DoLog) Debug.Log( RuntimeServices.op_Addition( "ScriptName : ", TheMessage ) );
	}
	public virtual void  Awake()
	{
		Log( "Awake" );
		
		if ( InitOnAwake ) Init();
	}

	public virtual void  Start()
	{
		Log( "Start" );

		if ( InitOnStart ) Init();
	}

	public virtual void  Init()
	{
		Log( "Init" );	

		IsInitiated = true;

		if ( ExecuteOnInit ) Execute();
	}

	public virtual void  Execute()
	{
		if (!IsInitiated) return;
		
		Log( "Execute" );

		// The handler's Awake must have run first so the global is set. The arrays are assigned by
		// reference, so both components share them.
		opC_Puz_Global.opC_Puz_HandlerScript.BackButtonPrefab = BackButtonPrefab;

		opC_Puz_Global.opC_Puz_HandlerScript.InstantiateOnFinish = InstantiateOnFinish;

		opC_Puz_Global.opC_Puz_HandlerScript.BackgroundPrefab = BackgroundPrefab;

		opC_Puz_Global.opC_Puz_HandlerScript.PiecePrefab = PiecePrefab;

		opC_Puz_Global.opC_Puz_HandlerScript.PieceStartScaleFactor = PieceStartScaleFactor;

		opC_Puz_Global.opC_Puz_HandlerScript.CalculatedStartScaleFactor = CalculatedStartScaleFactor;

		opC_Puz_Global.opC_Puz_HandlerScript.PuzzleIndex = PuzzleIndex;

		opC_Puz_Global.opC_Puz_HandlerScript.Puzzles = Puzzles;

		opC_Puz_Global.opC_Puz_HandlerScript.Images = Images;

		opC_Puz_Global.opC_Puz_HandlerScript.Boards = Boards;

		opC_Puz_Global.opC_Puz_HandlerScript.Backgrounds = Backgrounds;

		opC_Puz_Global.opC_Puz_HandlerScript.PieceAtlases = PieceAtlases;
	}
}
