/*
 * On Execute, returns to the selector through the puzzle handler and then destroys its own
 * GameObject. With the default flags this happens during Awake, as soon as the object exists.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]

public class ppP_ExitPuzzle : MonoBehaviour
{

	public bool DoLog;

	public bool InitOnAwake = true;

	public bool InitOnStart;

	public bool ExecuteOnInit = true;

	private  bool IsInitiated;
	
	public virtual void  Log(  string TheMessage )
	{
		if (DoLog) Debug.Log( RuntimeServices.op_Addition( "ppP_ExitPuzzle : ", TheMessage ) );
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

		opC_Puz_Global.opC_Puz_HandlerScript.BackToSelector();

		Destroy(gameObject);
	}
}
