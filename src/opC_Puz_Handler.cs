/*
 * Builds and runs a jigsaw puzzle. Awake registers this handler in opC_Puz_Global. Init, from
 * Awake or Start depending on the flags, leads to LoadPuzzle. LoadPuzzle reads the board JSON
 * picked by Puzzles[PuzzleIndex] and creates, under one puzzle root, a back button, a framed
 * image, a background and shuffled pieces laid out in the screen space beside the board. Each
 * piece's component is kept by start slot. CheckIfPuzzleFinished reads those components to decide
 * when to spawn the finish object and fire the trigger components. BackToSelector tears the root
 * down and returns control to the selector.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]

public class opC_Puz_Handler : MonoBehaviour
{

	public bool DoLog;

	public bool InitOnAwake = true;

	public bool InitOnStart;

	public bool ExecuteOnInit = true;

	/// <summary>
	/// Set only by Init. Execute returns early while it is false, so calling Execute before any
	/// Init builds nothing.
	/// </summary>
	private  bool IsInitiated;

	public  Camera TheOrtographicCamera;

	public  GameObject PuzzleParentGameObject;

	public  GameObject BackButtonPrefab;

	public  GameObject InstantiateOnFinish;

	/// <summary>
	/// World-space shift that moves the board toward one screen edge. It is added to the back
	/// button, frame, background and goal positions. LoadPuzzle sets it from PuzzlePosition; a
	/// value that matches none of the three branches keeps the previous offset.
	/// </summary>
	private  Vector3 PuzzleOffset;

	/// <summary>
	/// Pixels of board image per world unit. LoadPuzzle overwrites it whenever a camera is
	/// assigned, so the serialized value applies only without one.
	/// </summary>
	public float PuzzlePixelsPerUnit = 16;

	private  GameObject CurrentPuzzle;

	/// <summary>
	/// Indexed by start slot, not by board piece order. A slot whose piece was not created, or
	/// whose prefab lacks the component, holds null.
	/// </summary>
	private  ppP_PuzzlePiece[] CurrentPuzzlePieceComponents;

	public  GameObject BackgroundPrefab;

	public  GameObject PiecePrefab;

	/// <summary>
	/// Upper bound on each piece's start scale. LoadPuzzle lowers it with Mathf.Min and writes it
	/// back, so the smallest value reached carries into later pieces and later loads.
	/// </summary>
	public float PieceStartScaleFactor = 0.3f;

	public float CalculatedStartScaleFactor = 0.85f;

	/// <summary>
	/// Selects the Puzzles entry whose indexes pick the image, board, background and board
	/// position.
	/// </summary>
	public int PuzzleIndex;

	public  CLASS_ImageAndBoardIndexs[] Puzzles;

	public  Texture[] Images;

	public  CLASS_Puz_AlphaAndCordinates[] Boards;

	public  Texture[] Backgrounds;

	public  CLASS_Puz_AlphaAndCordinates[] PieceAtlases;

	public float FrameZ;

	public float BackgroundZ = 1;

	/// <summary>
	/// Start depth is interpolated from this value for slot 0 toward PiecesMaxZ, so each piece gets
	/// its own z.
	/// </summary>
	public float PiecesMinZ = -2;

	public float PiecesMaxZ = -8;

	/// <summary>
	/// Instantiated once per load as the root. Every object built is parented under it, so
	/// destroying CurrentPuzzle clears the whole puzzle.
	/// </summary>
	public  GameObject CurrentPuzzlePrefab;
	
	public virtual void  Log(  string TheMessage )
	{
		if (DoLog) Debug.Log( RuntimeServices.op_Addition( "ScriptName : ", TheMessage ) );
	}
	public virtual void  Awake()
	{
		Log( "Awake" );

		// Registered before Init, so the global reference exists even when InitOnAwake is false.
		opC_Puz_Global.opC_Puz_HandlerScript = this;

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

		LoadPuzzle();
	}

	/// <summary>
	/// Replaces any previous puzzle with a fresh root, then builds everything from the board chosen
	/// by Puzzles[PuzzleIndex]. Index fields outside their arrays throw here.
	/// </summary>
	public virtual void  LoadPuzzle()
	{
		if ( CurrentPuzzle ) Destroy( CurrentPuzzle );

		CurrentPuzzle = Instantiate( CurrentPuzzlePrefab );

		CurrentPuzzle.name = "CurrentPuzzle";

		CurrentPuzzle.transform.SetParent( PuzzleParentGameObject.transform, true);

		CLASS_ImageAndBoardIndexs  CurrentImageAndBoardIndexs = Puzzles[PuzzleIndex ];

		CLASS_Puz_AlphaAndCordinates  CurrentBoard = Boards[CurrentImageAndBoardIndexs.BoardIndex ];

		CLASS_Puz_Cordinates  CurrentBoardCordinates = JsonUtility.FromJson<CLASS_Puz_Cordinates>( CurrentBoard.TheJson.text);

		Vector2 ScreenSize = default(Vector2);

		float MinSide;

		float Ratio;

		float SizeUnits;

		float CameraHeight = default(float);

		// Without a camera ScreenSize stays zero and CameraHeight stays zero, so UnitsToPixels below
		// divides by zero and every later position is NaN or infinite.
		if (TheOrtographicCamera)
		{
			// Example: a 1920x1080 screen with orthographicSize 5 gives MinSide 1080, Ratio 1 and
			// SizeUnits 10, so an 800-pixel board gets 80 pixels per unit and fills the screen
			// height. In portrait 1080x1920, Ratio 0.5625 gives SizeUnits 5.625, so the board
			// spans the width.
			ScreenSize = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
			MinSide = Mathf.Min(ScreenSize.x , ScreenSize.y);
			Ratio = MinSide/ ScreenSize.y;
			CameraHeight = TheOrtographicCamera.orthographicSize;
			SizeUnits = CameraHeight * 2 * Ratio;
			PuzzlePixelsPerUnit = CurrentBoardCordinates.VECTOR2_imageSize.x / SizeUnits ;
		}

		bool IsLandscape = (ScreenSize.x > ScreenSize.y );
		// Screen pixels per world unit: half the screen height over the orthographic half-height,
		// 1080*0.5/5 = 108 in the example.
		float UnitsToPixels = ScreenSize.y * 0.5f/ CameraHeight;

		float PositionDistance = 0;

		GameObject BackButton = Instantiate(BackButtonPrefab, BackButtonPrefab.transform.position, BackButtonPrefab.transform.rotation);

		BackButton.transform.SetParent( CurrentPuzzle.transform , true);

		if (IsLandscape )
		{
			// A square board leaves (width - height)/2 pixels on each side. For 1920x1080 that is
			// 840*0.5/108, about 3.89 units, and the board moves by that distance toward the
			// chosen side.
			PositionDistance = (ScreenSize.x - ScreenSize.y)* 0.5f/ UnitsToPixels;

			ENUM_opC_Puz_PuzzlePosition ThePuzzlePosition = CurrentImageAndBoardIndexs.PuzzlePosition;
			if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
			{
				PuzzleOffset = new Vector3(  - PositionDistance, 0, 0);
			}
			else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
			{
				PuzzleOffset = new Vector3(0, 0, 0);
			}
			else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
			{
				PuzzleOffset = new Vector3( PositionDistance, 0, 0);
			}
		}
		else
		{
			// Portrait mirrors this on y: LeftOrTop moves the board up and RightOrBottom moves it
			// down.
			PositionDistance = (ScreenSize.y - ScreenSize.x)* 0.5f/ UnitsToPixels;

			ENUM_opC_Puz_PuzzlePosition ThePuzzlePosition = CurrentImageAndBoardIndexs.PuzzlePosition;
			if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
			{
				PuzzleOffset = new Vector3( 0, PositionDistance, 0);
			}
			else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
			{
				PuzzleOffset = new Vector3(0, 0, 0);
			}
			else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
			{
				PuzzleOffset = new Vector3( 0, -PositionDistance, 0);
			}
		}

		// The back button keeps its prefab position plus the board offset.
		BackButton.transform.position = BackButton.transform.position + PuzzleOffset;

		GameObject BackgroundObject = Instantiate( BackgroundPrefab );

		// Frame and background come from the same prefab and differ only in material and depth.
		GameObject FrameObject = Instantiate( BackgroundPrefab );

		FrameObject.name = CurrentBoardCordinates.STRING_name;

		Vector3 ColliderScale = Vector3.zero;

		ColliderScale.x = CurrentBoardCordinates.VECTOR2_imageSize.x;

		ColliderScale.y = CurrentBoardCordinates.VECTOR2_imageSize.y;

		ColliderScale.z = BackgroundZ;

		// Converts board pixels to world units: 800x800 at 80 per unit gives a 10x10 quad. The z
		// of BackgroundZ is divided by the same factor.
		ColliderScale /= PuzzlePixelsPerUnit;

		Vector3 MiddlePosition = Vector3.zero;

		MiddlePosition.z = FrameZ;

		FrameObject.transform.position = MiddlePosition + PuzzleOffset;

		// The background sits one unit behind the frame.
		BackgroundObject.transform.position = MiddlePosition + new Vector3(0, 0, 1)+ PuzzleOffset;
		
		FrameObject.transform.localScale = ColliderScale;

		BackgroundObject.transform.localScale = ColliderScale;

		FrameObject.transform.SetParent( CurrentPuzzle.transform, true );

		BackgroundObject.transform.SetParent( CurrentPuzzle.transform, true );

		//Create Material for frame

		Material FrameMaterial = new Material( Shader.Find( "Op/MaskedUnlit"));

		// The frame shows the puzzle image cut out by the board's alpha mask.
		FrameMaterial.SetTexture( "_MainTex", Images[ CurrentImageAndBoardIndexs.ImageIndex ] );

		FrameMaterial.SetTexture( "_Mask", Boards[ CurrentImageAndBoardIndexs.BoardIndex ].TheAlpha );

		// Put material on frame
		
		Renderer frameRenderer = FrameObject.GetComponent("Renderer") as Renderer;
		
		frameRenderer.material = FrameMaterial;

		//Create material for background
		
		Material BackgroundMaterial = new Material( Shader.Find( "Mobile/Particles/Alpha Blended"));

		BackgroundMaterial.SetTexture( "_MainTex", Backgrounds[ CurrentImageAndBoardIndexs.BackgroundIndex ] );

		// Put material on background
		
		Renderer backgroundRenderer = BackgroundObject.GetComponent("Renderer") as Renderer;
		
		backgroundRenderer.material = BackgroundMaterial;
		
		//Loop through pieces and create them
		
		GameObject ObjectToInstantiate = null;

		CLASS_Puz_Piece PieceToFind = null;

		// One material per atlas. It is created the first time a piece needs it and then reused
		// for later pieces from that atlas.
		Material[] AtlasMaterials = new Material[ PieceAtlases.Length ];

		CLASS_Puz_Cordinates[] CordinatesData = new  CLASS_Puz_Cordinates[ PieceAtlases.Length ];
		
		// Every atlas JSON is parsed once here instead of once per piece.
		for ( int  i = 0; i < PieceAtlases.Length; i++ ) CordinatesData[ i ] = JsonUtility.FromJson<CLASS_Puz_Cordinates>( PieceAtlases[ i ].TheJson.text );
		
		CLASS_Puz_Piece PieceToInstantiate = null;
		
		CurrentPuzzlePieceComponents = new ppP_PuzzlePiece[CurrentBoardCordinates.pieces.Length];

		int [] ShuffleList = new int[CurrentBoardCordinates.pieces.Length];
		
		for ( int  i = 0; i < ShuffleList.Length; i++ ) ShuffleList[ i ]= i;
		
		// Shuffling decides which start slot each piece gets. The loop index Slot is the slot, and
		// PieceIndex is the piece in the board data.
		opC_H_UtilFunctions.RandomizeBuiltinIntegerArray( ShuffleList );
		
		// The board entry supplies the image region, goal and size. The matching atlas entry
		// supplies the mask region.
		for ( int  Slot = 0; Slot < CurrentBoardCordinates.pieces.Length; Slot++ )
		{
			int PieceIndex = ShuffleList[ Slot ];
			
			PieceToInstantiate = CurrentBoardCordinates.pieces[ PieceIndex ];

			bool  ItemFound = false;
			
			int AtlasIndex = default(int);
			
			int EntryIndex = default(int);
			
			// Linear search of every atlas for the first entry with the same pieceId. After the
			// breaks, AtlasIndex and EntryIndex point at the match. With no match the piece is not
			// created.
			for ( AtlasIndex = 0; AtlasIndex < CordinatesData.Length; AtlasIndex++ )
			{

				for ( EntryIndex = 0; EntryIndex < CordinatesData[ AtlasIndex].pieces.Length; EntryIndex++ )
				{
					
					PieceToFind = CordinatesData[ AtlasIndex].pieces[ EntryIndex ];
					
					if ( PieceToInstantiate.pieceId == PieceToFind.pieceId  )
					{
						
						ItemFound = true;
						
						break;
					}
				}
				if ( ItemFound) break;
			}
			
			if ( ItemFound )
			{
				// Lazily builds the atlas material, which pairs the puzzle image with that atlas's
				// mask.
				if ( ! AtlasMaterials[AtlasIndex] )
				{
					AtlasMaterials[AtlasIndex] = new Material(  Shader.Find( "Op/MaskedUnlit") );

					AtlasMaterials[AtlasIndex].SetTexture( "_MainTex", Images[  CurrentImageAndBoardIndexs.ImageIndex ] );

					AtlasMaterials[AtlasIndex].SetTexture( "_Mask", PieceAtlases[ AtlasIndex ].TheAlpha );

				}
				
				ObjectToInstantiate = Instantiate( PiecePrefab );
				
				Renderer pieceRenderer = ObjectToInstantiate.GetComponent("Renderer") as Renderer;
				
				pieceRenderer.material = AtlasMaterials[AtlasIndex ];
				
				
				Vector2 TextureOffset = default(Vector2);
				
				Vector2 ScaleToSet = default(Vector2);
				
				Vector2 SizeVector = default(Vector2);
				
				Vector2 PositionVector = default(Vector2);
				
				Vector2 AtlasItemSize = default(Vector2);
				
				//Get Frame dimension data
				
				SizeVector = CurrentBoardCordinates.VECTOR2_imageSize;
				
				//See how big the individual piece is, find the part in the atlas
				
				PositionVector.x = CurrentBoardCordinates.pieces[ PieceIndex ].piecePosition.left;
				
				PositionVector.y = CurrentBoardCordinates.pieces[ PieceIndex ].piecePosition.top;
				
				AtlasItemSize.x = CurrentBoardCordinates.pieces[ PieceIndex ].piecePosition.width;
				
				AtlasItemSize.y = CurrentBoardCordinates.pieces[ PieceIndex ].piecePosition.height;
				
				//Find size of sub section on the atlas, both for puzzle image and mask
				
				TextureOffset.x = PositionVector.x / SizeVector.x;
				
				// UV origin is bottom-left while piece coordinates count from the top, so y is
				// flipped. On an 800-pixel board, top 100 and height 200 give offset 0.625 and
				// scale 0.25.
				TextureOffset.y = (SizeVector.y - PositionVector.y - AtlasItemSize.y) / SizeVector.y ;
				
				//Calculate scales
				
				ScaleToSet.x = AtlasItemSize.x / SizeVector.x;
				
				ScaleToSet.y = AtlasItemSize.y / SizeVector.y;
				
				//Set Scales and offsets on material
				
				pieceRenderer.material.SetTextureOffset( "_MainTex", TextureOffset );
				
				pieceRenderer.material.SetTextureScale( "_MainTex", ScaleToSet );
				
				//Get uv offsets and scales for mask, stuff may be diferent
				
				SizeVector = CordinatesData[ AtlasIndex].VECTOR2_imageSize;
				
				// The mask uses the atlas's own image size and rectangle, which can differ from
				// the board's, so _Mask gets its own offset and scale.
				PositionVector.x = CordinatesData[ AtlasIndex].pieces[ EntryIndex ].piecePosition.left;
				
				PositionVector.y = CordinatesData[ AtlasIndex].pieces[ EntryIndex ].piecePosition.top;
				
				AtlasItemSize.x =CordinatesData[ AtlasIndex].pieces[ EntryIndex ].piecePosition.width;
				
				AtlasItemSize.y = CordinatesData[ AtlasIndex].pieces[ EntryIndex ].piecePosition.height;
				
				TextureOffset.x = PositionVector.x / SizeVector.x;
				
				TextureOffset.y = ( SizeVector.y - PositionVector.y - AtlasItemSize.y ) / SizeVector.y ;
				
				ScaleToSet.x = AtlasItemSize.x / SizeVector.x;
				
				ScaleToSet.y = AtlasItemSize.y / SizeVector.y;
				
				pieceRenderer.material.SetTextureOffset("_Mask", TextureOffset);
				
				pieceRenderer.material.SetTextureScale("_Mask", ScaleToSet);
				
				
				ObjectToInstantiate.name = PieceToInstantiate.pieceId;
				
				
				float GameSpaceX = default(float);
				
				float GameSpaceY = default(float);
				
				float PieceCount = CurrentBoardCordinates.pieces.Length;
				
				Vector3 PieceStartPosition = Vector3.zero;
				
				// Example: MinZ -2, MaxZ -8, 10 pieces, slot 5 gives -2 + (-6)*0.5 = -5.
				PieceStartPosition.z = PiecesMinZ+(PiecesMaxZ-PiecesMinZ)*(Slot/PieceCount);
				
				float Scale1X = default(float);
				
				float Scale2X = default(float);
				
				float MinimumScale = default(float);
				
				// Piece size in world units. It is also the divisor in the fit factors below.
				Vector3 Scale = new Vector3(PieceToInstantiate.piecePosition.width, PieceToInstantiate.piecePosition.height, 1) / PuzzlePixelsPerUnit;

				float Scale1Y = default(float);
				
				float Scale2Y = default(float);
				
				float MinimumScale1 = default(float);

				if ( IsLandscape)
				{
					PositionDistance = (ScreenSize.x - ScreenSize.y)* 0.5f/ UnitsToPixels;

					ENUM_opC_Puz_PuzzlePosition ThePuzzlePosition = CurrentImageAndBoardIndexs.PuzzlePosition;
					// The board sits left, so pieces start in the right-hand strip. For 1920x1080
					// at 108 pixels per unit, even slots land near x 6.62 and odd slots near 3.38:
					// each is the midpoint of a quarter split and a third split of the strip.
					if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
					{
						GameSpaceX = ((ScreenSize.x - ScreenSize.y)*0.25f);
						// Two candidate columns are averaged, and Slot%2 alternates pieces between
						// an inner and an outer column in the side strip.
						Scale2X = ((((ScreenSize.x*0.5f)-GameSpaceX) - (GameSpaceX*2*(Slot%2)))/UnitsToPixels);
						
						
						GameSpaceX = ((ScreenSize.x - ScreenSize.y)/3);
						Scale1X = ((((ScreenSize.x*0.5f)-GameSpaceX) - (GameSpaceX*(Slot%2)))/UnitsToPixels);
						PieceStartPosition.x = Mathf.Lerp(Scale2X, Scale1X, 0.5f);
						
						// Rows span the full height. With 10 pieces each row is 1080/11, about 98
						// pixels, and slot 0 sits at y of about -4.09.
						GameSpaceY = ScreenSize.y/(PieceCount+1);
						PieceStartPosition.y = (0-(ScreenSize.y*0.5f)+ (GameSpaceY*(Slot+1)))/UnitsToPixels;
						
						//Get Scale for bigger
						
						Scale1X = ((ScreenSize.x - ScreenSize.y)*0.5f/UnitsToPixels)/Scale.x;
						
						Scale2Y = ((GameSpaceY*2)/UnitsToPixels)/Scale.y;
						
						// Fit factors are strip width over piece width and two row heights over
						// piece height. The smaller one, times CalculatedStartScaleFactor, caps
						// PieceStartScaleFactor.
						MinimumScale = Mathf.Min(Scale1X,Scale2Y);
						
						MinimumScale *= CalculatedStartScaleFactor;

						PieceStartScaleFactor = Mathf.Min(MinimumScale, PieceStartScaleFactor);
						
					}
					else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
					{
						//Middle
						GameSpaceX = ((ScreenSize.x - ScreenSize.y)*0.25f);
						
						// The board is centred, so pieces alternate between both side strips, with
						// ceil(n/2) rows per side. With 10 pieces rows are 216 pixels, and slot 3
						// lands at x -6.94, y -2.
						GameSpaceY = ScreenSize.y/Mathf.Ceil((PieceCount*0.5f));
						
						PieceStartPosition.x = ((ScreenSize.x*0.5f)-GameSpaceX)/UnitsToPixels;
						
						if ( (Slot%2)==1)
							PieceStartPosition.x = -PieceStartPosition.x;
						
						PieceStartPosition.y = ( 0-(ScreenSize.y*0.5f) + (GameSpaceY*(Mathf.Floor(Slot *0.5f)+0.5f) ))/UnitsToPixels;
						
						//Get Scale for bigger
						
						Scale1X = ((((ScreenSize.x-ScreenSize.y)*0.5f)/UnitsToPixels)/Scale.x);
						
						Scale2Y = (GameSpaceY / UnitsToPixels) / Scale.y;
						
						MinimumScale  = Mathf.Min(Scale1X , Scale2Y);
						
						MinimumScale = MinimumScale*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale,PieceStartScaleFactor);
						
					}
					else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
					{
						
						GameSpaceX = ((ScreenSize.x - ScreenSize.y)*0.25f);
						
						Scale2X = (((ScreenSize.x*0.5f)-GameSpaceX) -(GameSpaceX*2*(Slot%2)))/UnitsToPixels;
						
						
						GameSpaceX = ((ScreenSize.x-ScreenSize.y)/3);
						
						Scale1X = (((ScreenSize.x*0.5f)-GameSpaceX) -(GameSpaceX*(Slot%2)))/UnitsToPixels ;
						
						// Mirror of LeftOrTop: the board is on the right, so pieces start at
						// negative x.
						PieceStartPosition.x = - (Mathf.Lerp(Scale2X,Scale1X, 0.5f));
						
						GameSpaceY = ScreenSize.y/(PieceCount+1);

						PieceStartPosition.y = (0-(ScreenSize.y*0.5f)+ (GameSpaceY*(Slot+1)))/UnitsToPixels;
						
						
						//Get Scale for bigger
						
						Scale1X= (((ScreenSize.x-ScreenSize.y)*0.5f)/UnitsToPixels)/Scale.x;
						
						Scale2Y = ((GameSpaceY*2)/UnitsToPixels)/Scale.y;
						
						MinimumScale= Mathf.Min(Scale1X,Scale2Y);
						
						MinimumScale = MinimumScale*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale,PieceStartScaleFactor);
						
					}
				}
				else
				{
					// Portrait swaps the axes: the free strips are above and below the board.
					PositionDistance = (ScreenSize.y - ScreenSize.x)* 0.5f/ UnitsToPixels;
					
					// It is Portrait
					ENUM_opC_Puz_PuzzlePosition ThePuzzlePosition = CurrentImageAndBoardIndexs.PuzzlePosition;
					if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
					{
						
						GameSpaceY = ((ScreenSize.y-ScreenSize.x)*0.25f);
						
						Scale2Y = (((ScreenSize.y*0.5f)-GameSpaceY) -(GameSpaceY*2*(Slot%2)))/UnitsToPixels;
						
						GameSpaceY = ((ScreenSize.y-ScreenSize.x)/3);
						
						Scale1Y = (((ScreenSize.y*0.5f)-GameSpaceY) -(GameSpaceY*(Slot%2)))/UnitsToPixels ;
						
						// The board is moved up, so pieces start below it at negative y and spread
						// across the width.
						PieceStartPosition.y = - (Mathf.Lerp(Scale2Y,Scale1Y, 0.5f));
						
						GameSpaceX = ScreenSize.x/(PieceCount+1);
						
						PieceStartPosition.x = (0-(ScreenSize.x*0.5f) + (GameSpaceX*(Slot+1)))/UnitsToPixels;
						
						//Get Scale for bigger
						
						Scale1Y= (((ScreenSize.y-ScreenSize.x)*0.5f)/UnitsToPixels)/Scale.y;
						
						Scale2X = ((GameSpaceX*2)/UnitsToPixels)/Scale.x;
						
						MinimumScale1= Mathf.Min(Scale1Y,Scale2X);
						
						MinimumScale1 = MinimumScale1*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1,PieceStartScaleFactor);
						
					}
					else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
					{
						// Middle
						GameSpaceY = ((ScreenSize.y-ScreenSize.x)*0.25f);
						
						GameSpaceX = ScreenSize.x/Mathf.Ceil((PieceCount*0.5f));
						
						// Even slots go above the board and odd slots below, in ceil(n/2) columns.
						PieceStartPosition.y = ((ScreenSize.y*0.5f)-GameSpaceY)/UnitsToPixels;
						
						if ( (Slot%2)==1)
							PieceStartPosition.y = -PieceStartPosition.y;
						
						PieceStartPosition.x =  (0-(ScreenSize.x*0.5f)+ (GameSpaceX*(Mathf.Floor(Slot*0.5f)+0.5f)))/UnitsToPixels;
						
						// Scale for Bigger
						
						Scale1X= (GameSpaceX/UnitsToPixels)/Scale.x;
						
						Scale2Y = (((ScreenSize.y-ScreenSize.x)*0.5f)/UnitsToPixels)/Scale.y;
						
						MinimumScale1= Mathf.Min(Scale1X,Scale2Y);
						
						MinimumScale1 = MinimumScale1*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1,PieceStartScaleFactor);
					}
					else if (ThePuzzlePosition == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
					{
						GameSpaceY = ((ScreenSize.y-ScreenSize.x)*0.25f);
						
						Scale2Y = (((ScreenSize.y*0.5f)-GameSpaceY) -(GameSpaceY*2*(Slot%2)))/UnitsToPixels;
						
						GameSpaceY = ((ScreenSize.y-ScreenSize.x)/3);

						Scale1Y = (((ScreenSize.y*0.5f)-GameSpaceY) -(GameSpaceY*(Slot%2)))/UnitsToPixels ;
						
						// The board is moved down, so pieces start above it.
						PieceStartPosition.y =  Mathf.Lerp(Scale2Y,Scale1Y, 0.5f);
						
						GameSpaceX = ScreenSize.x/(PieceCount+1);
						
						PieceStartPosition.x =  (0-(ScreenSize.x*0.5f)+ (GameSpaceX*(Slot+1)))/UnitsToPixels;
						
						// Get Scale for Bigger
						
						Scale1Y= (((ScreenSize.y-ScreenSize.x)*0.5f)/UnitsToPixels)/Scale.y;
						
						Scale2X= ((GameSpaceX*2)/UnitsToPixels)/Scale.x;
						
						MinimumScale1= Mathf.Min(Scale1Y,Scale2X);
						
						MinimumScale1 = MinimumScale1*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1,PieceStartScaleFactor);
					}
				}

				// Converts the piece centre from board pixels (origin top-left, y down) to world
				// units around the frame centre. On a 10x10 board at 80 pixels per unit, centre
				// (100,100) gives (-3.75, 3.75). The Slot z is replaced next by the start depth.
				Vector3 PositionToSet = new Vector3(PieceToInstantiate.piecePosition.center.x , -PieceToInstantiate.piecePosition.center.y , Slot )/ PuzzlePixelsPerUnit + new Vector3( -ColliderScale.x ,  ColliderScale.y , ColliderScale.z )*0.5f;
				
				PositionToSet.z = PieceStartPosition.z;
				
				PositionToSet = PositionToSet + PuzzleOffset;
				
				ppP_PuzzlePiece ThePuzzlePiece = ObjectToInstantiate.GetComponent("ppP_PuzzlePiece") as ppP_PuzzlePiece;
				
				if ( ThePuzzlePiece) 
				{
					// An entry stays null if the prefab lacks ppP_PuzzlePiece. It also stays null
					// if the piece was skipped, and CheckIfPuzzleFinished then passes over it.
					CurrentPuzzlePieceComponents[Slot ] = ThePuzzlePiece;
					
					// All piece data is set before the piece's Init is called.
					ThePuzzlePiece.GoalPosition = PositionToSet ;
					
					ThePuzzlePiece.StartPosition = PieceStartPosition;
					
					ThePuzzlePiece.TheLocalScale = Scale;
					
					ThePuzzlePiece.StartScaleFactor = PieceStartScaleFactor;
					
					ThePuzzlePiece.Init();
				}
				
				// Parenting under the root lets LoadPuzzle and BackToSelector remove the piece
				// with the rest of the puzzle.
				ObjectToInstantiate.transform.SetParent( CurrentPuzzle.transform , true);
			}
		}
	}

	/// <summary>
	/// Finished means no stored piece reports RightPosition false. An empty array or all-null slots
	/// also count as finished. Then it spawns InstantiateOnFinish under the root and fires any
	/// trigger components on this GameObject.
	/// </summary>
	public virtual void  CheckIfPuzzleFinished()
	{
		bool  PuzzleFinished = true;
		
		// Loop through pieces and see what is missing
		
		for ( int  i = 0; i < CurrentPuzzlePieceComponents.Length; i++ )
		{
			// One misplaced piece is enough to stop, so the rest are not checked. A slot left empty
			// holds no piece to place.
			if ( CurrentPuzzlePieceComponents[i] && ! CurrentPuzzlePieceComponents[i].RightPosition )
			{
				PuzzleFinished = false;
				
				break;
			}
			
		}
		
		if ( PuzzleFinished )
		{
			// Each call that finds the puzzle finished spawns another instance.
			GameObject InstantiatedFinishObject = Instantiate( InstantiateOnFinish );
			
			InstantiatedFinishObject.transform.SetParent( CurrentPuzzle.transform , true);
			
			opC_H_BroadCastTriggerId BroadcastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			
			if ( BroadcastTriggerId ) BroadcastTriggerId.BroadcastToChildren();
			
			opC_H_SendMessageTriggerId SendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
			
			if ( SendMessageTriggerId ) SendMessageTriggerId.SendMessageToTargets();
		}

	}

	/// <summary>
	/// Destroys the whole puzzle hierarchy and hands control to the selector through its global
	/// handler, which must already be registered.
	/// </summary>
	public virtual void  BackToSelector()
	{
		if ( CurrentPuzzle ) Destroy( CurrentPuzzle );

		opC_Sel_Global.opC_Sel_HandlerScript.EnableSelector();

	}
}
