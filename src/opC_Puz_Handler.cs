using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]

public class opC_Puz_Handler : MonoBehaviour
{

	public bool DoLog;

	public bool InitOnAwake = true;

	public bool InitOnStart;

	public bool ExecuteOnInit = true;

	private  bool IsInitiated;

	public  Camera TheOrtographicCamera;

	public  GameObject PuzzleParentGameObject;

	public  GameObject BackButtonPrefab;

	public  GameObject InstantiateOnFinish;

	private  Vector3 PuzzleOffset;

	public float PuzzlePixelsPerUnit = 16;

	private  GameObject CurrentPuzzle;

	private  ppP_PuzzlePiece[] CurrentPuzzlePieceComponents;

	public  GameObject BackgroundPrefab;

	public  GameObject PiecePrefab;

	public float PieceStartScaleFactor = 0.3f;

	public float CalculatedStartScaleFactor = 0.85f;

	public int PuzzleIndex;

	public  CLASS_ImageAndBoardIndexs[] Puzzles;

	public  Texture[] Images;

	public  CLASS_Puz_AlphaAndCordinates[] Boards;

	public  Texture[] Backgrounds;

	public  CLASS_Puz_AlphaAndCordinates[] PieceAtlases;

	public float FrameZ;

	public float BackgroundZ = 1;

	public float PiecesMinZ = -2;

	public float PiecesMaxZ = -8;

	public  GameObject CurrentPuzzlePrefab;
	
	public virtual void  Log(  string TheMessage )
	{
		if (DoLog) Debug.Log( RuntimeServices.op_Addition( "ScriptName : ", TheMessage ) );
	}
	public virtual void  Awake()
	{
		Log( "Awake" );

		// Register as the single global handler before Init, so other scripts' Awake or Start can
		// reach it. The last instance to awake wins.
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
		// Execute does nothing until Init has run.
		if (!IsInitiated) return;

		Log( "Execute" );

		LoadPuzzle();
	}

	public virtual void  LoadPuzzle()
	{
		// Reloading replaces the previous puzzle. Destroy is deferred to frame end, so the old one
		// is briefly present alongside the new one.
		if ( CurrentPuzzle ) Destroy( CurrentPuzzle );

		CurrentPuzzle = Instantiate( CurrentPuzzlePrefab );

		CurrentPuzzle.name = "CurrentPuzzle";

		CurrentPuzzle.transform.SetParent( PuzzleParentGameObject.transform, true);

		CLASS_ImageAndBoardIndexs  CurrentImageAndBoardIndexs = Puzzles[PuzzleIndex ];

		CLASS_Puz_AlphaAndCordinates  CurrentBoard = Boards[CurrentImageAndBoardIndexs.BoardIndex ];

		CLASS_Puz_Cordinates  CurrentBoardCordinates = JsonUtility.FromJson<CLASS_Puz_Cordinates>( CurrentBoard.TheJson.text);

		Vector2 Sizew = default(Vector2);

		float Minw;

		float Ratiow;

		float SizeUnitsw;

		float Camheightw = default(float);

		float AspectRatiow;

		// Without a camera Sizew stays zero and Camheightw stays zero, so UnitsToPixelsw below
		// divides by zero and every later position is NaN or infinite.
		if (TheOrtographicCamera)
		{
			Sizew = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
			Minw = Mathf.Min(Sizew.x , Sizew.y);
			Ratiow = Minw/ Sizew.y;
			Camheightw = TheOrtographicCamera.orthographicSize;
			SizeUnitsw = Camheightw * 2 * Ratiow;
			// Pixels per unit is derived so the board image's width spans the short screen side.
			// Example: a 1080x1920 screen with orthographicSize 5 gives SizeUnits 10*1080/1920 =
			// 5.625, so a 1024 px wide board gets about 182 px per unit.
			PuzzlePixelsPerUnit = CurrentBoardCordinates.VECTOR2_imageSize.x / SizeUnitsw ;
		}

		bool IsLandscapew = (Sizew.x > Sizew.y );
		// Screen pixels per world unit: half the screen height covers orthographicSize units.
		// Example: 1920 px high with size 5 gives 192.
		float UnitsToPixelsw = Sizew.y * 0.5f/ Camheightw;

		float PositionDistancew = 0;

		GameObject ABackButtonw = Instantiate(BackButtonPrefab, BackButtonPrefab.transform.position, BackButtonPrefab.transform.rotation);

		ABackButtonw.transform.SetParent( CurrentPuzzle.transform , true);;

		PositionDistancew = default(float);
		// The same offset is applied to the back button, board, frame and every piece goal, so all
		// of them shift together.
		if (IsLandscapew )
		{
			// The board is square to the short side, so this is half the leftover long-side space
			// in world units. Example: 1920x1080 landscape with size 5 (108 px per unit) gives
			// 840*0.5/108, about 3.89 units.
			PositionDistancew = (Sizew.x - Sizew.y)* 0.5f/ UnitsToPixelsw;

			ENUM_opC_Puz_PuzzlePosition switchw = CurrentImageAndBoardIndexs.PuzzlePosition;
			if (switchw == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
			{
				PuzzleOffset = new Vector3(  - PositionDistancew, 0, 0);
			}
			else if (switchw == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
			{
				PuzzleOffset = new Vector3(0, 0, 0);
			}
			else if (switchw == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
			{
				PuzzleOffset = new Vector3( PositionDistancew, 0, 0);
			}
		}
		else
		{
			PositionDistancew = (Sizew.y - Sizew.x)* 0.5f/ UnitsToPixelsw;

			ENUM_opC_Puz_PuzzlePosition switch1w = CurrentImageAndBoardIndexs.PuzzlePosition;
			if (switch1w == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
			{
				PuzzleOffset = new Vector3( 0, PositionDistancew, 0);
			}
			else if (switch1w == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
			{
				PuzzleOffset = new Vector3(0, 0, 0);
			}
			else if (switch1w == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
			{
				PuzzleOffset = new Vector3( 0, -PositionDistancew, 0);
			}
		}

		ABackButtonw.transform.position = ABackButtonw.transform.position + PuzzleOffset;

		GameObject BackFrameObjectw = Instantiate( BackgroundPrefab );

		GameObject BackgroundObjectw = Instantiate( BackgroundPrefab );

		BackgroundObjectw.name = CurrentBoardCordinates.STRING_name;

		Vector3 ColliderScalew = Vector3.zero;

		ColliderScalew.x = CurrentBoardCordinates.VECTOR2_imageSize.x;

		ColliderScalew.y = CurrentBoardCordinates.VECTOR2_imageSize.y;

		ColliderScalew.z = BackgroundZ;

		// Dividing the z component too means the collider depth is BackgroundZ /
		// PuzzlePixelsPerUnit, not BackgroundZ.
		ColliderScalew /= PuzzlePixelsPerUnit;

		Vector3 WMiddlePositionw = Vector3.zero;

		WMiddlePositionw.z = FrameZ;

		BackgroundObjectw.transform.position = WMiddlePositionw + PuzzleOffset;

		// The frame object sits one unit further back than the board and carries the background
		// material.
		BackFrameObjectw.transform.position = WMiddlePositionw + new Vector3(0, 0, 1)+ PuzzleOffset;
		
		BackgroundObjectw.transform.localScale = ColliderScalew;

		BackFrameObjectw.transform.localScale = ColliderScalew;

		BackgroundObjectw.transform.SetParent( CurrentPuzzle.transform, true );

		BackFrameObjectw.transform.SetParent( CurrentPuzzle.transform, true );

		//Create Material for frame

		Material WFrameMaterialw = new Material( Shader.Find( "Op/MaskedUnlit"));

		WFrameMaterialw.SetTexture( "_MainTex", Images[ CurrentImageAndBoardIndexs.ImageIndex ] );

		WFrameMaterialw.SetTexture( "_Mask", Boards[ CurrentImageAndBoardIndexs.BoardIndex ].TheAlpha );

		// Put material on frame
		
		Renderer frameRendererw = BackgroundObjectw.GetComponent("Renderer") as Renderer;
		
		frameRendererw.material = WFrameMaterialw;

		//Create material for background
		
		Material WBackgroundMaterialw = new Material( Shader.Find( "Mobile/Particles/Alpha Blended"));

		WBackgroundMaterialw.SetTexture( "_MainTex", Backgrounds[ CurrentImageAndBoardIndexs.BackgroundIndex ] );

		// Put material on background
		
		Renderer renderer1w = BackFrameObjectw.GetComponent("Renderer") as Renderer;
		
		renderer1w.material = WBackgroundMaterialw;
		
		//Loop through pieces and create them
		
		GameObject ObjectToInstantiatew = null;

		CLASS_Puz_Piece PieceToFindw = null;

		// One material per piece atlas, created lazily and shared by every piece from that atlas.
		Material[] WMaterialsw = new Material[ PieceAtlases.Length ];

		CLASS_Puz_Cordinates[] CordinatesDataw = new  CLASS_Puz_Cordinates[ PieceAtlases.Length ];
		
		for ( int  iw = 0; iw < PieceAtlases.Length; iw++ ) CordinatesDataw[ iw ] = JsonUtility.FromJson<CLASS_Puz_Cordinates>( PieceAtlases[ iw ].TheJson.text );
		
		CLASS_Puz_Piece PiecesToInstantiatew = null;
		
		CurrentPuzzlePieceComponents = new ppP_PuzzlePiece[CurrentBoardCordinates.pieces.Length];

		int [] WShuffleListw = new int[CurrentBoardCordinates.pieces.Length];
		
		for ( int  i2w = 0; i2w < WShuffleListw.Length; i2w++ ) WShuffleListw[ i2w ]= i2w;
		
		// Shuffling decides which start slot each piece gets. The loop index i3w is the slot, and
		// IIw is the piece in the board data.
		opC_H_UtilFunctions.RandomizeBuiltinIntegerArray( WShuffleListw );
		
		for ( int  i3w = 0; i3w < CurrentBoardCordinates.pieces.Length; i3w++ )
		{
			int IIw = WShuffleListw[ i3w ];
			
			PiecesToInstantiatew = CurrentBoardCordinates.pieces[ IIw ];

			bool  ItemFoundw = false;
			
			int  Index1w;

			Index1w = default(int);
			
			int  Index2w;

			Index2w = default(int);
			
			// A piece is matched to an atlas by pieceId. The first atlas and entry with that id
			// win, and a piece with no match is skipped entirely.
			for ( Index1w = 0; Index1w < CordinatesDataw.Length; Index1w++ )
			{

				for ( Index2w = 0; Index2w < CordinatesDataw[ Index1w].pieces.Length; Index2w++ )
				{
					
					PieceToFindw = CordinatesDataw[ Index1w].pieces[ Index2w ];
					
					if ( PiecesToInstantiatew.pieceId == PieceToFindw.pieceId  )
					{
						
						ItemFoundw = true;
						
						break;
					}
				}
				if ( ItemFoundw) break;
			}
			
			if ( ItemFoundw )
			{
				if ( ! WMaterialsw[Index1w] )
				{
					WMaterialsw[Index1w] = new Material(  Shader.Find( "Op/MaskedUnlit") );

					WMaterialsw[Index1w].SetTexture( "_MainTex", Images[  CurrentImageAndBoardIndexs.ImageIndex ] );

					WMaterialsw[Index1w].SetTexture( "_Mask", PieceAtlases[ Index1w ].TheAlpha );

				}
				
				ObjectToInstantiatew = Instantiate( PiecePrefab );
				
				Renderer rendererw = ObjectToInstantiatew.GetComponent("Renderer") as Renderer;
				
				// The renderer's material accessor returns a per-renderer copy, so the offsets set
				// below do not leak into the shared atlas material.
				rendererw.material = WMaterialsw[Index1w ];
				
				
				Vector2 SubWorkingsw;

				SubWorkingsw = default(Vector2);
				
				Vector2 ScaleToSetw;

				ScaleToSetw = default(Vector2);
				
				Vector2 SizeVectorw;

				SizeVectorw = default(Vector2);
				
				Vector2 PositionVectorw;

				PositionVectorw = default(Vector2);
				
				Vector2 AtlasItemSizew;

				AtlasItemSizew = default(Vector2);
				
				//Get Frame dimension data
				
				SizeVectorw = CurrentBoardCordinates.VECTOR2_imageSize;
				
				//See how big the individual piece is, find the part in the atlas
				
				PositionVectorw.x = CurrentBoardCordinates.pieces[ IIw ].piecePosition.left;
				
				PositionVectorw.y = CurrentBoardCordinates.pieces[ IIw ].piecePosition.top;
				
				AtlasItemSizew.x = CurrentBoardCordinates.pieces[ IIw ].piecePosition.width;
				
				AtlasItemSizew.y = CurrentBoardCordinates.pieces[ IIw ].piecePosition.height;
				
				//Find size of sub section on the atlas, both for puzzle image and mask
				
				SubWorkingsw.x = PositionVectorw.x / SizeVectorw.x;
				
				// Texture offsets count from the bottom but layout top counts from the top, so the
				// row is flipped. Example: an image 1000 high with top 100 and height 200 gives
				// (1000-100-200)/1000 = 0.7.
				SubWorkingsw.y = (SizeVectorw.y - PositionVectorw.y - AtlasItemSizew.y) / SizeVectorw.y ;
				
				//Calculate scales
				
				ScaleToSetw.x = AtlasItemSizew.x / SizeVectorw.x;
				
				ScaleToSetw.y = AtlasItemSizew.y / SizeVectorw.y;
				
				//Set Scales and offsets on material
				
				rendererw.material.SetTextureOffset( "_MainTex", SubWorkingsw );
				
				rendererw.material.SetTextureScale( "_MainTex", ScaleToSetw );
				
				//Get uv offsets and scales for mask, stuff may be diferent
				
				SizeVectorw = CordinatesDataw[ Index1w].VECTOR2_imageSize;
				
				PositionVectorw.x = CordinatesDataw[ Index1w].pieces[ Index2w ].piecePosition.left;
				
				PositionVectorw.y = CordinatesDataw[ Index1w].pieces[ Index2w ].piecePosition.top;
				
				AtlasItemSizew.x =CordinatesDataw[ Index1w].pieces[ Index2w ].piecePosition.width;
				
				AtlasItemSizew.y = CordinatesDataw[ Index1w].pieces[ Index2w ].piecePosition.height;
				
				SubWorkingsw.x = PositionVectorw.x / SizeVectorw.x;
				
				SubWorkingsw.y = ( SizeVectorw.y - PositionVectorw.y - AtlasItemSizew.y ) / SizeVectorw.y ;
				
				ScaleToSetw.x = AtlasItemSizew.x / SizeVectorw.x;
				
				ScaleToSetw.y = AtlasItemSizew.y / SizeVectorw.y;
				
				rendererw.material.SetTextureOffset("_Mask", SubWorkingsw);
				
				rendererw.material.SetTextureScale("_Mask", ScaleToSetw);
				
				
				ObjectToInstantiatew.name = PiecesToInstantiatew.pieceId;
				
				
				float GameSpaceXw;

				GameSpaceXw = default(float);
				
				float GameSpaceYw;

				GameSpaceYw = default(float);
				
				float PieceCountw = CurrentBoardCordinates.pieces.Length;
				
				Vector3 StartPositioninz = Vector3.zero;
				
				// Spread the depth from PiecesMinZ to PiecesMaxZ by slot so pieces do not share a
				// depth. Example: slot 5 of 10 with the defaults -2 and -8 gives z = -5.
				StartPositioninz.z = PiecesMinZ+(PiecesMaxZ-PiecesMinZ)*(i3w/PieceCountw);
				
				float Scale1Xw;

				Scale1Xw = default(float);
				
				float Scale2Xw;

				Scale2Xw = default(float);
				
				float MinimumScalew;

				MinimumScalew = default(float);
				
				Vector3 Scale = new Vector3(PiecesToInstantiatew.piecePosition.width, PiecesToInstantiatew.piecePosition.height, 1) / PuzzlePixelsPerUnit;

				float Scale1Yw;

				Scale1Yw = default(float);
				
				float Scale2Yw;

				Scale2Yw = default(float);
				
				float MinimumScale1w;

				MinimumScale1w = default(float);

				if ( IsLandscapew)
				{
					PositionDistancew = (Sizew.x - Sizew.y)* 0.5f/ UnitsToPixelsw;

					ENUM_opC_Puz_PuzzlePosition switch2w = CurrentImageAndBoardIndexs.PuzzlePosition;
					if (switch2w == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
					{
						GameSpaceXw = ((Sizew.x - Sizew.y)*0.25f);
						// Two candidate columns are averaged, and i3w%2 alternates pieces between
						// an inner and an outer column in the side strip.
						Scale2Xw = ((((Sizew.x*0.5f)-GameSpaceXw) - (GameSpaceXw*2*(i3w%2)))/UnitsToPixelsw);
						
						
						GameSpaceXw = ((Sizew.x - Sizew.y)/3);
						Scale1Xw = ((((Sizew.x*0.5f)-GameSpaceXw) - (GameSpaceXw*(i3w%2)))/UnitsToPixelsw);
						StartPositioninz.x = Mathf.Lerp(Scale2Xw, Scale1Xw, 0.5f);
						
						GameSpaceYw = Sizew.y/(PieceCountw+1);
						StartPositioninz.y = (0-(Sizew.y*0.5f)+ (GameSpaceYw*(i3w+1)))/UnitsToPixelsw;
						
						//Get Scale for bigger
						
						Scale1Xw = ((Sizew.x - Sizew.y)*0.5f/UnitsToPixelsw)/Scale.x;
						
						Scale2Yw = ((GameSpaceYw*2)/UnitsToPixelsw)/Scale.y;
						
						MinimumScalew = Mathf.Min(Scale1Xw,Scale2Yw);
						
						MinimumScalew *= CalculatedStartScaleFactor;

						// PieceStartScaleFactor only ever shrinks, and it persists on the
						// component. After one dense puzzle it stays small until it is reset, for
						// example by opC_Puz_WriteToHandler.
						PieceStartScaleFactor = Mathf.Min(MinimumScalew, PieceStartScaleFactor);
						
					}
					else if (switch2w == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
					{
						//Middle
						GameSpaceXw = ((Sizew.x - Sizew.y)*0.25f);
						
						// Middle layout splits pieces across both sides, so each column holds
						// ceil(count/2) pieces. Even slots go right and odd slots go left.
						GameSpaceYw = Sizew.y/Mathf.Ceil((PieceCountw*0.5f));
						
						StartPositioninz.x = ((Sizew.x*0.5f)-GameSpaceXw)/UnitsToPixelsw;
						
						if ( (i3w%2)==1)
							StartPositioninz.x = -StartPositioninz.x;
						
						StartPositioninz.y = ( 0-(Sizew.y*0.5f) + (GameSpaceYw*(Mathf.Floor(i3w *0.5f)+0.5f) ))/UnitsToPixelsw;
						
						//Get Scale for bigger
						
						Scale1Xw = ((((Sizew.x-Sizew.y)*0.5f)/UnitsToPixelsw)/Scale.x);
						
						Scale2Yw = (GameSpaceYw / UnitsToPixelsw) / Scale.y;
						
						MinimumScalew  = Mathf.Min(Scale1Xw , Scale2Yw);
						
						MinimumScalew = MinimumScalew*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScalew,PieceStartScaleFactor);
						
					}
					else if (switch2w == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
					{
						
						GameSpaceXw = ((Sizew.x - Sizew.y)*0.25f);
						
						Scale2Xw = (((Sizew.x*0.5f)-GameSpaceXw) -(GameSpaceXw*2*(i3w%2)))/UnitsToPixelsw;
						
						
						GameSpaceXw = ((Sizew.x-Sizew.y)/3);
						
						Scale1Xw = (((Sizew.x*0.5f)-GameSpaceXw) -(GameSpaceXw*(i3w%2)))/UnitsToPixelsw ;
						
						StartPositioninz.x = - (Mathf.Lerp(Scale2Xw,Scale1Xw, 0.5f));
						
						GameSpaceYw = Sizew.y/(PieceCountw+1);

						StartPositioninz.y = (0-(Sizew.y*0.5f)+ (GameSpaceYw*(i3w+1)))/UnitsToPixelsw;
						
						
						//Get Scale for bigger
						
						Scale1Xw= (((Sizew.x-Sizew.y)*0.5f)/UnitsToPixelsw)/Scale.x;
						
						Scale2Yw = ((GameSpaceYw*2)/UnitsToPixelsw)/Scale.y;
						
						MinimumScalew= Mathf.Min(Scale1Xw,Scale2Yw);
						
						MinimumScalew = MinimumScalew*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScalew,PieceStartScaleFactor);
						
					}
				}
				else
				{
					PositionDistancew = (Sizew.y - Sizew.x)* 0.5f/ UnitsToPixelsw;
					
					// It is Portrait
					ENUM_opC_Puz_PuzzlePosition switch3w = CurrentImageAndBoardIndexs.PuzzlePosition;
					if (switch3w == ENUM_opC_Puz_PuzzlePosition.LeftOrTop)
					{
						
						GameSpaceYw = ((Sizew.y-Sizew.x)*0.25f);
						
						Scale2Yw = (((Sizew.y*0.5f)-GameSpaceYw) -(GameSpaceYw*2*(i3w%2)))/UnitsToPixelsw;
						
						GameSpaceYw = ((Sizew.y-Sizew.x)/3);
						
						Scale1Yw = (((Sizew.y*0.5f)-GameSpaceYw) -(GameSpaceYw*(i3w%2)))/UnitsToPixelsw ;
						
						StartPositioninz.y = - (Mathf.Lerp(Scale2Yw,Scale1Yw, 0.5f));
						
						GameSpaceXw = Sizew.x/(PieceCountw+1);
						
						StartPositioninz.x = (0-(Sizew.x*0.5f) + (GameSpaceXw*(i3w+1)))/UnitsToPixelsw;
						
						//Get Scale for bigger
						
						Scale1Yw= (((Sizew.y-Sizew.x)*0.5f)/UnitsToPixelsw)/Scale.y;
						
						Scale2Xw = ((GameSpaceXw*2)/UnitsToPixelsw)/Scale.x;
						
						MinimumScale1w= Mathf.Min(Scale1Yw,Scale2Xw);
						
						MinimumScale1w = MinimumScale1w*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1w,PieceStartScaleFactor);
						
					}
					else if (switch3w == ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter)
					{
						// Middle
						GameSpaceYw = ((Sizew.y-Sizew.x)*0.25f);
						
						GameSpaceXw = Sizew.x/Mathf.Ceil((PieceCountw*0.5f));
						
						StartPositioninz.y = ((Sizew.y*0.5f)-GameSpaceYw)/UnitsToPixelsw;
						
						if ( (i3w%2)==1)
							StartPositioninz.y = -StartPositioninz.y;
						
						StartPositioninz.x =  (0-(Sizew.x*0.5f)+ (GameSpaceXw*(Mathf.Floor(i3w*0.5f)+0.5f)))/UnitsToPixelsw;
						
						// Scale for Bigger
						
						Scale1Xw= (GameSpaceXw/UnitsToPixelsw)/Scale.x;
						
						Scale2Yw = (((Sizew.y-Sizew.x)*0.5f)/UnitsToPixelsw)/Scale.y;
						
						MinimumScale1w= Mathf.Min(Scale1Xw,Scale2Yw);
						
						MinimumScale1w = MinimumScale1w*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1w,PieceStartScaleFactor);
					}
					else if (switch3w == ENUM_opC_Puz_PuzzlePosition.RightOrBottom)
					{
						GameSpaceYw = ((Sizew.y-Sizew.x)*0.25f);
						
						Scale2Yw = (((Sizew.y*0.5f)-GameSpaceYw) -(GameSpaceYw*2*(i3w%2)))/UnitsToPixelsw;
						
						GameSpaceYw = ((Sizew.y-Sizew.x)/3);

						Scale1Yw = (((Sizew.y*0.5f)-GameSpaceYw) -(GameSpaceYw*(i3w%2)))/UnitsToPixelsw ;
						
						StartPositioninz.y =  Mathf.Lerp(Scale2Yw,Scale1Yw, 0.5f);
						
						GameSpaceXw = Sizew.x/(PieceCountw+1);
						
						StartPositioninz.x =  (0-(Sizew.x*0.5f)+ (GameSpaceXw*(i3w+1)))/UnitsToPixelsw;
						
						// Get Scale for Bigger
						
						Scale1Yw= (((Sizew.y-Sizew.x)*0.5f)/UnitsToPixelsw)/Scale.y;
						
						Scale2Xw= ((GameSpaceXw*2)/UnitsToPixelsw)/Scale.x;
						
						MinimumScale1w= Mathf.Min(Scale1Yw,Scale2Xw);
						
						MinimumScale1w = MinimumScale1w*CalculatedStartScaleFactor;
						
						PieceStartScaleFactor = Mathf.Min(MinimumScale1w,PieceStartScaleFactor);
					}
				}

				// The goal is the piece centre in board pixels, with y flipped, converted to units
				// and measured from the board's top-left corner, which is -half width and +half
				// height.
				Vector3 PositionToSetw = new Vector3(PiecesToInstantiatew.piecePosition.center.x , -PiecesToInstantiatew.piecePosition.center.y , i3w )/ PuzzlePixelsPerUnit + new Vector3( -ColliderScalew.x ,  ColliderScalew.y , ColliderScalew.z )*0.5f;
				
				PositionToSetw.z = StartPositioninz.z;
				
				PositionToSetw = PositionToSetw + PuzzleOffset;
				
				ppP_PuzzlePiece ppPuzzlePiecew = ObjectToInstantiatew.GetComponent("ppP_PuzzlePiece") as ppP_PuzzlePiece;
				
				if ( ppPuzzlePiecew) 
				{
					// An entry stays null if the prefab lacks ppP_PuzzlePiece. It also stays null
					// if the piece was skipped, and CheckIfPuzzleFinished then passes over it.
					CurrentPuzzlePieceComponents[i3w ] = ppPuzzlePiecew;
					
					ppPuzzlePiecew.GoalPosition = PositionToSetw ;
					
					ppPuzzlePiecew.StartPosition = StartPositioninz;
					
					ppPuzzlePiecew.TheLocalScale = Scale;
					
					ppPuzzlePiecew.StartScaleFactor = PieceStartScaleFactor;
					
					ppPuzzlePiecew.Init();
				}
				
				ObjectToInstantiatew.transform.SetParent( CurrentPuzzle.transform , true);
			}
		}
	}

	/// <summary>
	/// Call this after a piece reports its position. The finish object and triggers run on every
	/// call while all pieces are placed.
	/// </summary>
	public virtual void  CheckIfPuzzleFinished()
	{
		bool  PuzzleFinishedw = true;
		
		// Loop through pieces and see what is missing
		
		for ( int  iw = 0; iw < CurrentPuzzlePieceComponents.Length; iw++ )
		{
			// One misplaced piece is enough to stop, so the rest are not checked. A slot left empty
			// holds no piece to place.
			if ( CurrentPuzzlePieceComponents[iw] && ! CurrentPuzzlePieceComponents[iw].RightPosition )
			{
				PuzzleFinishedw = false;
				
				break;
			}
			
		}
		
		if ( PuzzleFinishedw )
		{
			GameObject InstantiatedFinishObjectw = Instantiate( InstantiateOnFinish );
			
			InstantiatedFinishObjectw.transform.SetParent( CurrentPuzzle.transform , true);
			
			opC_H_BroadCastTriggerId BroadeastTriggerIdw = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			
			if ( BroadeastTriggerIdw ) BroadeastTriggerIdw.BroadcastToChildren();
			
			opC_H_SendMessageTriggerId SendMessageTriggerIdw = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
			
			if ( SendMessageTriggerIdw ) SendMessageTriggerIdw.SendMessageToTargets();
		}

	}

	public virtual void  BackToSelector()
	{
		// The back button, pieces and finish effect are all children of CurrentPuzzle, so this one
		// Destroy clears them.
		if ( CurrentPuzzle ) Destroy( CurrentPuzzle );

		opC_Sel_Global.opC_Sel_HandlerScript.EnableSelector();

	}
}
