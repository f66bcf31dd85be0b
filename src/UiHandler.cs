/*
 * Builds a tree of UI node descriptions and then lays it out as Unity UI objects measured in
 * screen pixels. New and End open and close boxes, while Text, Image and Button add leaves under
 * the innermost open box. Init must run first to set the root object and clear all state, and Draw
 * then walks the tree through AddStyleRecrusive. Layout keeps a vertical cursor, DomHeight, that
 * grows downward from the top, plus parallel stacks of block instances, their spacings and the
 * summed insets of enclosing boxes, which BlockTop pushes and BlockBottom pops. Each element is
 * cloned from a prefab preset found by name, parented under the root, positioned through
 * RectTransform offsets or anchored positions, and finally reparented under its enclosing block.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScript;
[System.Serializable]


public class UiHandler : MonoBehaviour {

    private Vector2 TheResolution ;

    private Vector2 TheOffset ;

    public GameObject theCanvas;

    /// <summary>
    /// Prefab presets looked up by TheName in AddStyle; the first entry with a matching name is
    /// used, so a duplicate name shadows later entries.
    /// </summary>
    public Preset[] UiElements ;

    public Preset[] UiAnimations;

    /// <summary>
    /// Named image sets searched by AddRetinaImage; within a set, the order of
    /// RetinaImageCollection decides which prefab is chosen.
    /// </summary>
    public RetinaImages[] UiRetinaImages;

    /// <summary>
    /// Appended to each clone's name so repeated presets get distinct names; it keeps counting over
    /// the handler's lifetime because Init does not reset it.
    /// </summary>
    private int InstanceIndex;

    public bool DoLog= true;

    /// <summary>
    /// Stack with one list of InlineElement records per sibling level that AddStyleRecrusive is
    /// laying out; the inline methods and CenterInline only touch the top list.
    /// </summary>
    public UnityScript.Lang.Array AddedInlineElements;

    /// <summary>
    /// Block instances opened by BlockTop and waiting for BlockBottom, kept in lock-step with
    /// TheBlockSpacings and TheSumParentsSpacings.
    /// </summary>
    private UnityScript.Lang.Array TheBlocks;

    /// <summary>
    /// Per open block, its left, top and right margin plus padding as BlockTop computed them, with
    /// Bottom still zero until BlockBottom adds the bottom values.
    /// </summary>
    private UnityScript.Lang.Array TheBlockSpacings;

    /// <summary>
    /// Per open block, the total insets of it and every enclosing block plus column offsets; the
    /// top entry is the area the next element must fit inside, and an empty stack means the full
    /// screen width.
    /// </summary>
    private UnityScript.Lang.Array TheSumParentsSpacings;

    /// <summary>
    /// Stack of lists: AddStyle appends every clone to the top list, and BlockBottom pops the list
    /// that the children's AddStyleRecrusive pushed and reparents its members under the block.
    /// </summary>
    private UnityScript.Lang.Array ChildGameObjects;

    /// <summary>
    /// Root sibling list of NodeElement trees built by New, Text, Image and Button and consumed by
    /// Draw.
    /// </summary>
    private UnityScript.Lang.Array Dom;

    /// <summary>
    /// Depth of the box currently open for building; New raises it, End lowers it, and
    /// PushNodeElement walks this many levels down the last-added boxes.
    /// </summary>
    private int DomLevel;

    /// <summary>
    /// Vertical layout cursor in pixels from the top of the view; every placement starts at it and
    /// advances it by the element's height with margins.
    /// </summary>
    private float DomHeight;

    private float RowWidth;

    /// <summary>
    /// Child arrangement mode set by the most recent BlockTop (Blocks when the block has no
    /// UiChildren) and read by the next AddStyleRecrusive call for that block's children.
    /// </summary>
    private UiDisplayChildren DisplayChildren;

    /// <summary>
    /// Parent for every new clone and holder of the UiViewHandeler whose width and settings are
    /// read during layout.
    /// </summary>
    private GameObject TheUiViewRootGameObject;

    /// <summary>
    /// Max width in pixels waiting for the next New; zero means no limit.
    /// </summary>
    private float TheCurrentMaxWidth;

    public void Awake () {
        // Registers this component in a global slot so other code can reach the handler.
        GlobalVariables.UiHandlerScript=this;
        }

    public void Log ( object TheMessage ) {
        // When DoLog is off, nothing is logged, including the BlockTop name and ButtonBlock width
        // messages.
        if (!DoLog) return ;
        Debug.Log(TheMessage);
        }

    /// <summary>
    /// Clones the first preset whose name matches, records it for later reparenting, parents it
    /// under the view root and scales percentual spacings; returns null when no preset has the
    /// name.
    /// </summary>
    public GameObject AddStyle ( string TheName ) {
        for ( int i=0 ; i<UiElements.Length ; i++ ) {

            Preset E = UiElements[i];
            if (E.TheName==TheName) {
                GameObject TheInstance = Object.Instantiate(UiElements[i].ThePrefab, Vector3.zero, Quaternion.identity) as GameObject;
                TheInstance.name += InstanceIndex;



                // Requires at least one list on ChildGameObjects, which AddStyleRecrusive pushes
                // before laying out a level, so this only works during Draw.
                UnityScript.Lang.Array TheLastChildren = ChildGameObjects[ChildGameObjects.length-1] as UnityScript.Lang.Array;
                TheLastChildren.push(TheInstance);


                // Passing false keeps the prefab's local layout values relative to the root rather
                // than its world placement.
                TheInstance.transform.SetParent(TheUiViewRootGameObject.transform,false);

                UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
                // Percentual spacings are multiplied by the view width divided by pixels per
                // point, once, on the clone: for example UiViewWidth 640 and RetinaPixelsPerPoint
                // 2 give Scale 320, so a margin of 0.05 becomes 16.
                if (TheUiSpacings && TheUiSpacings.Percentual)
                {
                    UiViewHandeler  TheUiViewHandeler = TheUiViewRootGameObject.GetComponent(typeof(UiViewHandeler)) as UiViewHandeler;
                    if (TheUiViewHandeler)
                    {
                        float Scale = ( TheUiViewHandeler.UiViewWidth/ GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint);

                        TheUiSpacings.TheMargins.Left = TheUiSpacings.TheMargins.Left * Scale;
                        TheUiSpacings.TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom * Scale;
                        TheUiSpacings.TheMargins.Right = TheUiSpacings.TheMargins.Right * Scale;
                        TheUiSpacings.TheMargins.Top = TheUiSpacings.TheMargins.Top * Scale;
                        TheUiSpacings.ThePaddings.Left = TheUiSpacings.ThePaddings.Left * Scale;
                        TheUiSpacings.ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom * Scale;
                        TheUiSpacings.ThePaddings.Right = TheUiSpacings.ThePaddings.Right * Scale;
                        TheUiSpacings.ThePaddings.Top = TheUiSpacings.ThePaddings.Top * Scale;
                    }
                }

                // Counted only when a preset matched; a failed lookup leaves the index unchanged.
                InstanceIndex += 1;
                return TheInstance;
            }
        }
        return null;
        }

    /// <summary>
    /// Picks one prefab from the named image set, clones it under the view root and scales
    /// percentual spacings as AddStyle does; returns null when no set has the name.
    /// </summary>
    public GameObject AddRetinaImage ( string TheName ) {
        for ( int i=0 ; i<UiRetinaImages.Length ; i++ ) {

            RetinaImages current = UiRetinaImages[i];
            if (current.TheName==TheName) {
                RetinaImage[] Images = UiRetinaImages[i].RetinaImageCollection;


                GameObject TheImage = null;

                int j;
                // Keeps the prefab of the last entry before the first one whose RetinaAbove is 2
                // or more; for example RetinaAbove values 0, 1, 2, 3 select the entry with 1, and
                // with no such entry the last prefab in the collection is used.
                for ( j=0 ; j<Images.Length ; j++ )
                {
                    if (Images[j].RetinaAbove>=2)
                    {
                        break;
                        }
                    TheImage = Images[j].ThePrefab;

                }





                // Unlike AddStyle, the clone is not put on ChildGameObjects; ImageInline and
                // ImageSizeFromParentWidth parent it under their styled instance instead.
                GameObject TheInstance = Object.Instantiate(TheImage, Vector3.zero, Quaternion.identity) as GameObject;
                TheInstance.name += InstanceIndex;

                TheInstance.transform.SetParent(TheUiViewRootGameObject.transform,false);
                UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
                if (TheUiSpacings && TheUiSpacings.Percentual)
                {
                    UiViewHandeler  TheUiViewHandeler = TheUiViewRootGameObject.GetComponent(typeof(UiViewHandeler)) as UiViewHandeler;
                    if (TheUiViewHandeler)
                    {
                        float Scale = ( TheUiViewHandeler.UiViewWidth/ GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint);

                        TheUiSpacings.TheMargins.Left = TheUiSpacings.TheMargins.Left * Scale;
                        TheUiSpacings.TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom * Scale;
                        TheUiSpacings.TheMargins.Right = TheUiSpacings.TheMargins.Right * Scale;
                        TheUiSpacings.TheMargins.Top = TheUiSpacings.TheMargins.Top * Scale;
                        TheUiSpacings.ThePaddings.Left = TheUiSpacings.ThePaddings.Left * Scale;
                        TheUiSpacings.ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom * Scale;
                        TheUiSpacings.ThePaddings.Right = TheUiSpacings.ThePaddings.Right * Scale;
                        TheUiSpacings.ThePaddings.Top = TheUiSpacings.ThePaddings.Top * Scale;
                    }
                }
                InstanceIndex += 1;
                return TheInstance;
            }
        }
        return null;
        }

    /// <summary>
    /// Writes the summed-insets stack to the log as bracketed groups in Top, Left, Right, Bottom
    /// order, for inspecting nesting during layout.
    /// </summary>
    public void PrintTheSumArray () {
        string TheTotalString = string.Empty;

        for ( int i=0 ; i<TheSumParentsSpacings.length ; i++ )
        {
            TLBR TheTLBR = TheSumParentsSpacings[i] as TLBR ;
            TheTotalString += "[";
            TheTotalString += (TheTLBR.Top+",");
            TheTotalString += (TheTLBR.Left+",");
            TheTotalString += (TheTLBR.Right+",");
            TheTotalString += (TheTLBR.Bottom+",");
            TheTotalString += "],";
        }
        Log(TheTotalString);
    }

    /// <summary>
    /// Places one button in the current inline row: clones the preset, wires its click behaviour to
    /// the view root, sizes it to its text plus padding, places it after the row's earlier elements
    /// and records its width for CenterInline.
    /// </summary>
    public void ButtonInline ( string TheName, string TheText, GameObject TheGameObjectToInstantiate, TLBR TheColumnSpacings ) {
        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        // The top of the summed-insets stack is copied field by field so nothing here changes the
        // entry the enclosing block will pop.
        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }

        // Width available to this child is the screen width less the enclosing insets and this
        // column's offsets; for example 1080 less 40 and 40 with no column offsets gives 1000.
        float ColumnWidth = TheResolution.x - TheCurrentSpacingValue.Left - TheCurrentSpacingValue.Right - TheColumnSpacings.Left - TheColumnSpacings.Right;


        GameObject TheInstance = AddStyle(TheName);



        UiButtonInstantiateOnClick theUiButtonInstantiateOnClick = TheInstance.GetComponent(typeof(UiButtonInstantiateOnClick)) as UiButtonInstantiateOnClick;
        // Wiring happens only when the button asks for the view handler's settings; the click
        // target and the message receivers are added even when the root has no UiViewHandeler.
        if (theUiButtonInstantiateOnClick && theUiButtonInstantiateOnClick.UseUiViewHandelerSettings)
        {
            UiViewHandeler  TheUiViewHandeler = TheUiViewRootGameObject.GetComponent(typeof(UiViewHandeler)) as UiViewHandeler;
            if (TheUiViewHandeler)
            {
                theUiButtonInstantiateOnClick.InstantiateDelayPrefab = TheUiViewHandeler.RootInstantiateDelayPrefab;
                // The view state is registered only when the handler allows state changes.
                if (!TheUiViewHandeler.DontChangeUiState) theUiButtonInstantiateOnClick.AddActiveOnUiState(TheUiViewHandeler.TheViewUiState);
                }
            theUiButtonInstantiateOnClick.AddGameObjectsToInstantiate(TheGameObjectToInstantiate);
            theUiButtonInstantiateOnClick.AddBroadcastToGameObject(TheUiViewRootGameObject);
            theUiButtonInstantiateOnClick.AddSendMessageToGameObject(TheUiViewRootGameObject);
            }

        // The first Text found under the clone receives the label, so the preset must contain a
        // Text somewhere below it.
        Component[] TextChildren = TheInstance.GetComponentsInChildren(typeof(Text));
        Text theChildText = TextChildren[0] as Text;
        theChildText.text = TheText ;




        float RowHeight = 0;
        float ElementWidth = 0;
        // Measures the label with the text's own generation settings at its current rect size, so
        // the button fits its text rather than the prefab size.
        TextGenerationSettings generationSettings = theChildText.GetGenerationSettings(theChildText.rectTransform.rect.size);
        TextGenerator generator = new TextGenerator();
        float MinWidth = generator.GetPreferredWidth(TheText,generationSettings) ;
        float MinHeight = generator.GetPreferredHeight(TheText,generationSettings) ;
        RowHeight = MinHeight;
        ElementWidth = MinWidth;



        TLBR TheMargins = new TLBR();
        TLBR ThePaddings = new TLBR();
        UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;




        if (TheUiSpacings)
        {
            TheMargins.Left = TheUiSpacings.TheMargins.Left;
            TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom;
            TheMargins.Right = TheUiSpacings.TheMargins.Right;
            TheMargins.Top = TheUiSpacings.TheMargins.Top;
            ThePaddings.Left = TheUiSpacings.ThePaddings.Left;
            ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom;
            ThePaddings.Right = TheUiSpacings.ThePaddings.Right;
            ThePaddings.Top = TheUiSpacings.ThePaddings.Top;
        }


        // Padding sits inside the element and grows its size; margins affect only the position and
        // the recorded width.
        RowHeight += ThePaddings.Top + ThePaddings.Bottom  ;
        ElementWidth += ThePaddings.Left + ThePaddings.Right  ;


        // Sum of the recorded widths of earlier inline elements at this level, so this one starts
        // where the previous one ended.
        UnityScript.Lang.Array TheLastInlineElements = AddedInlineElements[AddedInlineElements.length-1] as UnityScript.Lang.Array ;
        float TheTotalWidth = 0;
        int i ;
        for ( i=0 ; i<TheLastInlineElements.length ; i++ )
        {
            InlineElement IE = TheLastInlineElements[i] as InlineElement ;
            TheTotalWidth += IE.TheWidth;
        }
        Vector2 TheButtonPosition = new Vector2();
        // Starts from the column centre plus earlier widths, then adds half this element and its
        // left margin: for example left inset 20, ColumnWidth 600, no earlier elements, width 100
        // and margin 10 give 20 + 300 + 50 + 10 = 380 before CenterInline shifts the row.
        TheButtonPosition.x = ( TheCurrentSpacingValue.Left + (ColumnWidth * 0.5f)    + TheTotalWidth );
        TheButtonPosition.y = DomHeight + RowHeight * 0.5f + TheMargins.Top;
        // The cursor counts down from the top, so y is negated to place the element below the
        // anchor.
        TheButtonPosition.y = -TheButtonPosition.y;



        TheButtonPosition.x += ((ElementWidth * 0.5f) + TheMargins.Left);

        RectTransform ButtonRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        ButtonRectTransform.anchoredPosition = TheButtonPosition;
        ButtonRectTransform.sizeDelta = new Vector2(ElementWidth , RowHeight ) ;



        // Advances the cursor as if stacking; in Inline mode AddStyleRecrusive takes this back
        // after the call and keeps only the tallest child for the row.
        DomHeight += RowHeight + TheMargins.Top + TheMargins.Bottom ;
        InlineElement TheInlineElement = new InlineElement();
        // Margins are included, so each later element starts after this one's full footprint.
        TheInlineElement.TheWidth = ElementWidth + TheMargins.Left + TheMargins.Right ;
        TheInlineElement.TheRectTransformComponent = ButtonRectTransform;
        // The uncentred position is kept so CenterInline can recompute the shift from it every
        // time without accumulating offsets.
        TheInlineElement.ThePosition = TheButtonPosition;
        TheLastInlineElements.push(TheInlineElement);
        }

    /// <summary>
    /// Inline counterpart of ButtonInline for an image: the chosen retina image is cloned inside
    /// the styled instance, which is sized to the image plus padding and placed after the row's
    /// earlier elements.
    /// </summary>
    public void ImageInline ( string TheName, string TheImageName, TLBR TheColumnSpacings ) {



        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }
        float ColumnWidth = TheResolution.x - TheCurrentSpacingValue.Left - TheCurrentSpacingValue.Right - TheColumnSpacings.Left - TheColumnSpacings.Right;



        GameObject TheInstance = AddStyle(TheName);
        GameObject TheImageInstance = AddRetinaImage(TheImageName);
        // Parenting with false keeps the image's local size and scale, which the next lines read
        // as the content size.
        TheImageInstance.transform.SetParent(TheInstance.transform,false);





        RectTransform TheRetinaTransform = TheImageInstance.GetComponent(typeof(RectTransform)) as RectTransform;
        Rect TheRect = TheRetinaTransform.rect ;

        // Content size is the image rect times its local scale, so a 200 by 100 rect scaled 0.5
        // counts as 100 by 50.
        float RowHeight = TheRect.height * TheRetinaTransform.localScale.y;
        float ElementWidth = TheRect.width * TheRetinaTransform.localScale.x;

        TLBR TheMargins = new TLBR();
        TLBR ThePaddings = new TLBR();
        UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;




        if (TheUiSpacings)
        {
            TheMargins.Left = TheUiSpacings.TheMargins.Left;
            TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom;
            TheMargins.Right = TheUiSpacings.TheMargins.Right;
            TheMargins.Top = TheUiSpacings.TheMargins.Top;
            ThePaddings.Left = TheUiSpacings.ThePaddings.Left;
            ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom;
            ThePaddings.Right = TheUiSpacings.ThePaddings.Right;
            ThePaddings.Top = TheUiSpacings.ThePaddings.Top;
        }


        RowHeight += ThePaddings.Top + ThePaddings.Bottom  ;
        ElementWidth += ThePaddings.Left + ThePaddings.Right  ;


        UnityScript.Lang.Array TheLastInlineElements = AddedInlineElements[AddedInlineElements.length-1] as UnityScript.Lang.Array ;
        float TheTotalWidth = 0;
        int i ;
        for ( i=0 ; i<TheLastInlineElements.length ; i++ )
        {
            InlineElement IE = TheLastInlineElements[i] as InlineElement ;
            TheTotalWidth += IE.TheWidth;
        }
        Vector2 TheImagePosition = new Vector2();
        TheImagePosition.x = ( TheCurrentSpacingValue.Left + (ColumnWidth * 0.5f)  + TheTotalWidth );
        TheImagePosition.y = DomHeight + RowHeight * 0.5f + TheMargins.Top;
        TheImagePosition.y = -TheImagePosition.y;



        TheImagePosition.x += ((ElementWidth * 0.5f) + TheMargins.Left);

        RectTransform TheImageRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        TheImageRectTransform.anchoredPosition = TheImagePosition;
        TheImageRectTransform.sizeDelta = new Vector2(ElementWidth , RowHeight ) ;



        DomHeight += RowHeight + TheMargins.Top + TheMargins.Bottom ;
        InlineElement TheInlineElement = new InlineElement();
        TheInlineElement.TheWidth = ElementWidth + TheMargins.Left + TheMargins.Right ;
        TheInlineElement.TheRectTransformComponent = TheImageRectTransform;
        TheInlineElement.ThePosition = TheImagePosition;
        TheLastInlineElements.push(TheInlineElement);
        }

    /// <summary>
    /// Opens a block: clones the preset, sets its left, right and top edges from the enclosing
    /// insets, column offsets and its margins, moves the cursor past top margin and padding, and
    /// pushes the state BlockBottom needs to close it.
    /// </summary>
    public void BlockTop ( string TheName, TLBR TheColumnSpacings ) {
        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }


                        Log(TheName);
        GameObject TheInstance = AddStyle(TheName);
        UiChildren  TheUiChildren = TheInstance.GetComponent("UiChildren") as UiChildren;
        // Sets the mode for this block's children before AddStyleRecrusive reads it; without a
        // UiChildren component they stack as Blocks.
        DisplayChildren = UiDisplayChildren.Blocks;
        if (TheUiChildren) DisplayChildren = TheUiChildren.DisplayChildren;


        // ThePaddings first holds only the margins so the block's outer edges can be placed, and
        // the paddings are added after the edges are set; Bottom is left zero for BlockBottom.
        TLBR ThePaddings = new TLBR();
        UiSpacings theUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
        if (theUiSpacings)
        {
            ThePaddings.Top += theUiSpacings.TheMargins.Top;
            ThePaddings.Left += theUiSpacings.TheMargins.Left;
            ThePaddings.Right += theUiSpacings.TheMargins.Right;
        }
        RectTransform TheRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        TLBR TheFillWidthAndHeight = new TLBR();
        TheFillWidthAndHeight.Left = TheCurrentSpacingValue.Left + TheColumnSpacings.Left  + ThePaddings.Left  ;
        TheFillWidthAndHeight.Right = TheCurrentSpacingValue.Right + TheColumnSpacings.Right  + ThePaddings.Right ;
        // The top edge lies the cursor plus the top margin below the view top.
        TheFillWidthAndHeight.Top = DomHeight + ThePaddings.Top   ;

        // Check if we are drawing HorisontalFill Blocks or not.
        bool DrawBlockFillHorisontal = false;
        UiDrawBlockFillHorizontal ItemUIDrawBlockFillHorizontal = TheInstance.GetComponent("UiDrawBlockFillHorizontal") as UiDrawBlockFillHorizontal;
        if (ItemUIDrawBlockFillHorizontal) DrawBlockFillHorisontal = ItemUIDrawBlockFillHorizontal.DrawBlockFillHorisontal;
        // A horizontally filling block gets zero left and right offsets, ignoring insets and
        // margins, while its top edge still follows the cursor.
        float TheCurrentWidth = (DrawBlockFillHorisontal ? 0 : TheFillWidthAndHeight.Left);
        TheRectTransform.offsetMin = new Vector2( TheCurrentWidth, TheRectTransform.offsetMin.y);
        TheCurrentWidth = (DrawBlockFillHorisontal ? 0 : -TheFillWidthAndHeight.Right);
        TheRectTransform.offsetMax = new Vector2( TheCurrentWidth , TheRectTransform.offsetMax.y);
        // A negative offsetMax.y moves the top edge down from its anchor by that distance.
        TheRectTransform.offsetMax = new Vector2( TheRectTransform.offsetMax.x, -TheFillWidthAndHeight.Top);



        if (theUiSpacings)
        {
            ThePaddings.Top += theUiSpacings.ThePaddings.Top;
            ThePaddings.Left += theUiSpacings.ThePaddings.Left;
            ThePaddings.Right += theUiSpacings.ThePaddings.Right;
        }

        // Children's insets are the enclosing ones plus this block's margin, padding and column
        // offsets: for example enclosing left 20, column left 0, margin 10 and padding 15 give
        // children a left inset of 45.
        TheCurrentSpacingValue.Top += (ThePaddings.Top + TheColumnSpacings.Top);
        TheCurrentSpacingValue.Left += (ThePaddings.Left + TheColumnSpacings.Left);
        TheCurrentSpacingValue.Bottom += (ThePaddings.Bottom + TheColumnSpacings.Bottom);
        TheCurrentSpacingValue.Right += (ThePaddings.Right + TheColumnSpacings.Right);



        TheSumParentsSpacings.push(TheCurrentSpacingValue);

        // The cursor moves past the top margin and padding so the first child starts inside the
        // block.
        DomHeight += ThePaddings.Top;

        // Pushed together with TheSumParentsSpacings and TheBlocks; BlockBottom pops all three, so
        // every BlockTop needs exactly one BlockBottom.
        TheBlockSpacings.push(ThePaddings);
        TheBlocks.push(TheInstance);
        }

    /// <summary>
    /// Closes the most recent block: fixes its bottom edge below its children plus bottom padding,
    /// moves the cursor past bottom padding and margin, and reparents the clones made for its
    /// children under it.
    /// </summary>
    public void BlockBottom () {
        GameObject TheInstance = TheBlocks.pop() as GameObject;
        RectTransform TheRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        TLBR ThePaddings = TheBlockSpacings.pop() as TLBR ;
        TLBR TheCurrentSpacingValue = TheSumParentsSpacings.pop() as TLBR ;
        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        UiSpacings theUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
        if (theUiSpacings) ThePaddings.Bottom += theUiSpacings.ThePaddings.Bottom;

        // Converts the top-down cursor into a bottom offset against the screen height: for example
        // height 1136, DomHeight 400 and padding bottom 20 give offsetMin.y 716.
        float TheCurrentHeight = TheResolution.y - (DomHeight + ThePaddings.Bottom)  ;
        TheRectTransform.offsetMin = new Vector2(TheRectTransform.offsetMin.x, TheCurrentHeight)  ;
        // The bottom margin is added only after the edge is set, so it separates this block from
        // what follows without making the block taller.
        if (theUiSpacings) ThePaddings.Bottom += theUiSpacings.TheMargins.Bottom;
        DomHeight += ThePaddings.Bottom  ;



        // This is the list AddStyleRecrusive pushed for the block's children; the block itself
        // sits in its parent's list and is reparented by the enclosing BlockBottom.
        UnityScript.Lang.Array TheChildren = ChildGameObjects.pop() as UnityScript.Lang.Array;
        int i ;
        for ( i=0 ; i<TheChildren.length ; i++ )
        {
            GameObject TheChildGameObject = TheChildren[i] as GameObject ;

            // Passing true keeps the world positions already computed against the root while the
            // children move into the block.
            TheChildGameObject.transform.SetParent(TheInstance.transform,true);
        }
        }

    /// <summary>
    /// Lays out a text element as a full-width block in one step, with the same edge rules as
    /// BlockTop and BlockBottom, its height set by the measured text instead of children.
    /// </summary>
    public void TextBlock ( string TheName, string TheText, TLBR TheColumnSpacings ) {
                        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }

        GameObject TheInstance = AddStyle(TheName);
        // The Text must be on the cloned object itself here, whereas the button methods search its
        // children.
        Text theChildText = TheInstance.GetComponent("Text") as Text;
        theChildText.text = TheText ;

        TLBR ThePaddings = new TLBR();
        UiSpacings theUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
        if (theUiSpacings)
        {
            ThePaddings.Top += theUiSpacings.TheMargins.Top;
            ThePaddings.Left += theUiSpacings.TheMargins.Left;
            ThePaddings.Right += theUiSpacings.TheMargins.Right;
        }
        RectTransform TheRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        TLBR TheFillWidthAndHeight = new TLBR();
        TheFillWidthAndHeight.Left = TheCurrentSpacingValue.Left + TheColumnSpacings.Left  + ThePaddings.Left    ;
        TheFillWidthAndHeight.Right = TheCurrentSpacingValue.Right + TheColumnSpacings.Right + ThePaddings.Right    ;
        TheFillWidthAndHeight.Top = DomHeight + ThePaddings.Top    ;


        float TheCurrentWidth = TheFillWidthAndHeight.Left;
        TheRectTransform.offsetMin = new Vector2( TheCurrentWidth, TheRectTransform.offsetMin.y);
        TheCurrentWidth = -TheFillWidthAndHeight.Right;
        TheRectTransform.offsetMax = new Vector2( TheCurrentWidth , TheRectTransform.offsetMax.y);
        TheRectTransform.offsetMax = new Vector2( TheRectTransform.offsetMax.x, -TheFillWidthAndHeight.Top);

        if (theUiSpacings)
        {
            ThePaddings.Top += theUiSpacings.ThePaddings.Top;
            ThePaddings.Left += theUiSpacings.ThePaddings.Left;
            ThePaddings.Right += theUiSpacings.ThePaddings.Right;
        }




        float TextWidth = 0;
        float TextHeight = 0;
        // The preferred height at the rect's current size gives the text's rendered height, which
        // becomes the content height between top and bottom padding.
        TextGenerationSettings generationSettings = theChildText.GetGenerationSettings(theChildText.rectTransform.rect.size);
        TextGenerator generator = new TextGenerator();
        TextWidth = generator.GetPreferredWidth(TheText,generationSettings) ;
        TextHeight = generator.GetPreferredHeight(TheText,generationSettings) ;



        // Over the whole method the cursor grows by top margin, top padding, text height, bottom
        // padding and bottom margin.
        DomHeight += ThePaddings.Top + TextHeight ;


        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
        if (theUiSpacings) ThePaddings.Bottom += theUiSpacings.ThePaddings.Bottom;

        // Same bottom-edge conversion as BlockBottom, using the cursor after the text.
        float TheCurrentHeight = TheResolution.y - (DomHeight + ThePaddings.Bottom)  ;
        TheRectTransform.offsetMin = new Vector2(TheRectTransform.offsetMin.x, TheCurrentHeight)  ;
        if (theUiSpacings) ThePaddings.Bottom += theUiSpacings.TheMargins.Bottom;
        DomHeight += ThePaddings.Bottom;
        }

    /// <summary>
    /// Places a button spanning its column: like ButtonInline it clones and wires the preset and
    /// measures the label, but it is centred in the column and its width is the column less
    /// margins.
    /// </summary>
    public void ButtonBlock ( string TheName, string TheText, GameObject TheGameObjectToInstantiate, TLBR TheColumnSpacings ) {
        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }

        float ColumnWidth = TheResolution.x - TheCurrentSpacingValue.Left - TheCurrentSpacingValue.Right - TheColumnSpacings.Left - TheColumnSpacings.Right;


        GameObject TheInstance = AddStyle(TheName);



        UiButtonInstantiateOnClick theUiButtonInstantiateOnClick = TheInstance.GetComponent(typeof(UiButtonInstantiateOnClick)) as UiButtonInstantiateOnClick;
        if (theUiButtonInstantiateOnClick && theUiButtonInstantiateOnClick.UseUiViewHandelerSettings)
        {
            UiViewHandeler  TheUiViewHandeler = TheUiViewRootGameObject.GetComponent(typeof(UiViewHandeler)) as UiViewHandeler;
            if (TheUiViewHandeler)
            {
                theUiButtonInstantiateOnClick.InstantiateDelayPrefab = TheUiViewHandeler.RootInstantiateDelayPrefab;
                if (!TheUiViewHandeler.DontChangeUiState) theUiButtonInstantiateOnClick.AddActiveOnUiState(TheUiViewHandeler.TheViewUiState);
                }
            theUiButtonInstantiateOnClick.AddGameObjectsToInstantiate(TheGameObjectToInstantiate);
            theUiButtonInstantiateOnClick.AddBroadcastToGameObject(TheUiViewRootGameObject);
            theUiButtonInstantiateOnClick.AddSendMessageToGameObject(TheUiViewRootGameObject);
            }

        Component[] TextChildren = TheInstance.GetComponentsInChildren(typeof(Text));
        Text theChildText = TextChildren[0] as Text;
        theChildText.text = TheText ;


        // The layout system's preferred height for the label sets the row height, before padding
        // is added.
        float RowHeight = LayoutUtility.GetPreferredHeight(theChildText.rectTransform);
        float ElementWidth = LayoutUtility.GetPreferredWidth(theChildText.rectTransform);

        TLBR TheMargins = new TLBR();
        TLBR ThePaddings = new TLBR();
        UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;




        if (TheUiSpacings)
        {
            TheMargins.Left = TheUiSpacings.TheMargins.Left;
            TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom;
            TheMargins.Right = TheUiSpacings.TheMargins.Right;
            TheMargins.Top = TheUiSpacings.TheMargins.Top;
            ThePaddings.Left = TheUiSpacings.ThePaddings.Left;
            ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom;
            ThePaddings.Right = TheUiSpacings.ThePaddings.Right;
            ThePaddings.Top = TheUiSpacings.ThePaddings.Top;
        }


        RowHeight += ThePaddings.Top + ThePaddings.Bottom  ;
        ElementWidth += ThePaddings.Left + ThePaddings.Right  ;



        Vector2 TheButtonPosition = new Vector2();
        // Centre of the column is the enclosing left inset plus the column offset plus half the
        // column width, so equal margins only shrink the width without moving the centre.
        TheButtonPosition.x = (TheColumnSpacings.Left + TheCurrentSpacingValue.Left)   + (ColumnWidth * 0.5f) ;
        TheButtonPosition.y = DomHeight + RowHeight * 0.5f + TheMargins.Top;
        TheButtonPosition.y = -TheButtonPosition.y;

        RectTransform ButtonRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        ButtonRectTransform.anchoredPosition = TheButtonPosition;
        // Width ignores the measured text; for example ColumnWidth 1000 with margins 20 and 20
        // gives 960.
        float ButtonWidth = ColumnWidth - TheMargins.Left - TheMargins.Right ;
        Log(ButtonWidth);
        ButtonRectTransform.sizeDelta = new Vector2(ButtonWidth , RowHeight ) ;



        // Advances the cursor by height and vertical margins; in Columns mode AddStyleRecrusive
        // undoes this and keeps the tallest.
        DomHeight += RowHeight + TheMargins.Top + TheMargins.Bottom ;
        }

    /// <summary>
    /// Scales a retina image to fill its column width less margins, keeping the image's aspect
    /// ratio, and stacks it under the cursor.
    /// </summary>
    public void ImageSizeFromParentWidth ( string TheName, string TheImageName, TLBR TheColumnSpacings ) {

        Vector2 TheResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;

        TLBR TheCurrentSpacingValue = new TLBR();
        if (TheSumParentsSpacings.length>0)
        {
            TLBR TheLastSpacingValues = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            TheCurrentSpacingValue.Top = TheLastSpacingValues.Top;
            TheCurrentSpacingValue.Left = TheLastSpacingValues.Left;
            TheCurrentSpacingValue.Bottom = TheLastSpacingValues.Bottom;
            TheCurrentSpacingValue.Right = TheLastSpacingValues.Right;
        }
        float ColumnWidth = TheResolution.x - TheCurrentSpacingValue.Left - TheCurrentSpacingValue.Right - TheColumnSpacings.Left - TheColumnSpacings.Right;

        GameObject TheInstance = AddStyle(TheName);
        GameObject TheImageInstance = AddRetinaImage(TheImageName);
        TheImageInstance.transform.SetParent(TheInstance.transform,false);





        RectTransform TheRetinaTransform = TheImageInstance.GetComponent(typeof(RectTransform)) as RectTransform;
        Rect TheRect = TheRetinaTransform.rect ;

        float RowHeight = TheRect.height * TheRetinaTransform.localScale.y;
        float ElementWidth = TheRect.width * TheRetinaTransform.localScale.x;

        TLBR TheMargins = new TLBR();
        TLBR ThePaddings = new TLBR();
        UiSpacings TheUiSpacings = TheInstance.GetComponent("UiSpacings") as UiSpacings;
        if (TheUiSpacings)
        {
            TheMargins.Left = TheUiSpacings.TheMargins.Left;
            TheMargins.Bottom = TheUiSpacings.TheMargins.Bottom;
            TheMargins.Right = TheUiSpacings.TheMargins.Right;
            TheMargins.Top = TheUiSpacings.TheMargins.Top;
            ThePaddings.Left = TheUiSpacings.ThePaddings.Left;
            ThePaddings.Bottom = TheUiSpacings.ThePaddings.Bottom;
            ThePaddings.Right = TheUiSpacings.ThePaddings.Right;
            ThePaddings.Top = TheUiSpacings.ThePaddings.Top;
        }
        // The target width is the column less margins, and the same factor scales the height: for
        // example 600 less 20 and 20 gives 560, so a 280 by 140 image gets factor 2 and height
        // 280.
        float TheColumnWidth = ColumnWidth - TheMargins.Left - TheMargins.Right   ;
        float TheFactor = TheColumnWidth / ElementWidth  ;
        float TheRowHeight =  RowHeight * TheFactor  ;



        // The image fills the container inside its paddings, and its scale is reset so the rect
        // size alone sets its drawn size.
        TheRetinaTransform.sizeDelta = new Vector2( TheColumnWidth - ThePaddings.Left - ThePaddings.Right, TheRowHeight - ThePaddings.Top - ThePaddings.Bottom);
        TheRetinaTransform.localScale = new Vector2(1,1);

        // Only the inline methods push records, and they run only in Inline mode, so at the levels
        // that call this method the sum is zero.
        UnityScript.Lang.Array TheLastInlineElements = AddedInlineElements[AddedInlineElements.length-1] as UnityScript.Lang.Array ;
        float TheTotalWidth = 0;
        int i ;
        for ( i=0 ; i<TheLastInlineElements.length ; i++ )
        {
            InlineElement IE = TheLastInlineElements[i] as InlineElement ;
            TheTotalWidth += IE.TheWidth;
        }

        Vector2 TheImagePosition = new Vector2();
        // x starts from the ancestor and column insets plus earlier inline widths, without the
        // column-centre term used by the inline variants.
        TheImagePosition.x = TheCurrentSpacingValue.Left + TheColumnSpacings.Left + TheTotalWidth  ;
        TheImagePosition.y = DomHeight + TheRowHeight * 0.5f + TheMargins.Top;
        TheImagePosition.y = -TheImagePosition.y;



        // Half the target width plus the left margin puts the container's centre half its width
        // past where the column content starts.
        TheImagePosition.x +=  ((TheColumnWidth * 0.5f) + TheMargins.Left) ;

        RectTransform TheImageRectTransform = TheInstance.GetComponent("RectTransform") as RectTransform;
        TheImageRectTransform.anchoredPosition = TheImagePosition;
        TheImageRectTransform.sizeDelta = new Vector2(TheColumnWidth, TheRowHeight ) ;



        // Advances the cursor by the scaled height and vertical margins.
        DomHeight += TheRowHeight + TheMargins.Top + TheMargins.Bottom;
        }

    /// <summary>
    /// Appends a node to the box opened most recently at the current depth, or to the root list at
    /// depth zero.
    /// </summary>
    public void PushNodeElement ( NodeElement TheNodeElement ) {
        if (DomLevel==0)
        {
            Dom.push(TheNodeElement);
            return ;
        }

        NodeElement TheNodeElementAtLevel = Dom[Dom.length-1] as NodeElement ;
        int i ;
        // Walks down the last child DomLevel minus one times: at depth 2 the node goes into the
        // last child of the last root box.
        for ( i=1 ; i<DomLevel ; i++ )
        {
            TheNodeElementAtLevel = TheNodeElementAtLevel.TheChildren[TheNodeElementAtLevel.TheChildren.length-1] as NodeElement;
        }
        TheNodeElementAtLevel.TheChildren.push(TheNodeElement);
        }

    /// <summary>
    /// Shifts the whole top inline row left by half its total width, recomputing from stored
    /// positions each call, so the row is centred on where its first element began; for example
    /// widths 100 and 60 shift both elements by 80.
    /// </summary>
    public void CenterInline () {
        UnityScript.Lang.Array TheLastInlineElements = AddedInlineElements[AddedInlineElements.length-1] as UnityScript.Lang.Array ;



        float TotWidth = 0;

        int i;
        InlineElement TheInlineElement = null;

        for ( i=0 ; i<TheLastInlineElements.length ; i++ )
        {
            TheInlineElement = TheLastInlineElements[i] as InlineElement ;
            TotWidth += TheInlineElement.TheWidth;
        }

        for ( i=0 ; i<TheLastInlineElements.length ; i++ )
        {
            TheInlineElement = TheLastInlineElements[i] as InlineElement ;
            TheInlineElement.TheRectTransformComponent.anchoredPosition = TheInlineElement.ThePosition - new Vector2(TotWidth * 0.5f, 0);
        }
        }

    /// <summary>
    /// Sets the view root and clears the tree, depth, cursor and every layout stack; it must run
    /// before building nodes, since New and the leaf methods push into Dom.
    /// </summary>
    public void Init ( GameObject TheNewUiViewRootGameObject ) {
        TheUiViewRootGameObject = TheNewUiViewRootGameObject;
        Dom = new UnityScript.Lang.Array();
        AddedInlineElements = new UnityScript.Lang.Array();
        ChildGameObjects = new UnityScript.Lang.Array();
        DomLevel = 0;
        DomHeight = 0;
        RowWidth = 0;
        DisplayChildren = UiDisplayChildren.Blocks;
        TheBlocks = new UnityScript.Lang.Array();
        TheBlockSpacings = new UnityScript.Lang.Array();
        TheSumParentsSpacings = new UnityScript.Lang.Array();
        }

    /// <summary>
    /// Converts points to pixels for the next New, for example 300 points at 2 pixels per point
    /// give 600, and lowers the root view handler's UiViewWidth to that width if it is wider.
    /// </summary>
    public void SetMaxPointWidth ( float NewMaxWidthInPoints ) {
        TheCurrentMaxWidth = NewMaxWidthInPoints * GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
        UiViewHandeler   ItemUiViewHandeler = TheUiViewRootGameObject.GetComponent(typeof(UiViewHandeler)) as UiViewHandeler;
        if (ItemUiViewHandeler) ItemUiViewHandeler.UiViewWidth = Mathf.Min(ItemUiViewHandeler.UiViewWidth,TheCurrentMaxWidth);
        }

    /// <summary>
    /// Adds a box node at the current depth and makes it the target for the following nodes until
    /// End.
    /// </summary>
    public void New ( string TheName ) {
        NodeElement TheNodeElement = new NodeElement();
        TheNodeElement.TheType = "Box";
        TheNodeElement.TheMaxWidth =  TheCurrentMaxWidth;
        // The pending max width is consumed here, so SetMaxPointWidth affects only the next box.
        TheCurrentMaxWidth = 0;
        TheNodeElement.TheName = TheName;
        TheNodeElement.TheChildren = new UnityScript.Lang.Array();
        PushNodeElement(TheNodeElement);
        DomLevel+= 1;
        }

    /// <summary>
    /// Returns to the enclosing box; each New needs one End for later nodes to land at the right
    /// depth.
    /// </summary>
    public void End () {
        DomLevel-= 1;
        }

    /// <summary>
    /// Adds a text leaf; the name selects the preset and the string is the label.
    /// </summary>
    public void Text ( string TheName, string TheString ) {
        NodeElement TheNodeElement = new NodeElement();
        TheNodeElement.TheType = "Text";
        TheNodeElement.TheName = TheName;
        TheNodeElement.TheString = TheString;
        PushNodeElement(TheNodeElement);
        }

    /// <summary>
    /// Adds an image leaf; TheString carries the image set name used by AddRetinaImage.
    /// </summary>
    public void Image ( string TheName, string TheImageName ) {
        NodeElement TheNodeElement = new NodeElement();
        TheNodeElement.TheType = "Image";
        TheNodeElement.TheName = TheName ;
        TheNodeElement.TheString = TheImageName;
        PushNodeElement(TheNodeElement);
        }

    /// <summary>
    /// Adds a button leaf whose object is handed to the button's click behaviour during layout.
    /// </summary>
    public void Button ( string TheName, string TheString, GameObject TheGameObjectToInstantiate ) {
        NodeElement TheNodeElement = new NodeElement();
        TheNodeElement.TheType = "Button";
        TheNodeElement.TheName = TheName ;
        TheNodeElement.TheString = TheString;
        TheNodeElement.TheGameObject = TheGameObjectToInstantiate;
        PushNodeElement(TheNodeElement);
        }

    /// <summary>
    /// Lays out the whole tree from the root list; the top level uses the mode left in
    /// DisplayChildren, which Init sets to Blocks.
    /// </summary>
    public void Draw () {
        AddStyleRecrusive(Dom, 0);
        }

    /// <summary>
    /// Lays out one sibling list. Each call pushes a fresh inline-element list, popped at the end,
    /// so inline positions sum only siblings of this level. It also pushes a child-object list,
    /// which the enclosing BlockBottom pops and reparents. An empty list pushes only the
    /// child-object list, for that BlockBottom, and returns.
    /// </summary>
    public void AddStyleRecrusive ( UnityScript.Lang.Array TheArray, int TheLevelIndex ) {
        ChildGameObjects.push(new UnityScript.Lang.Array());
        if (TheArray.length==0) return ;
        AddedInlineElements.push(new UnityScript.Lang.Array());



        Vector2 TheRealResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;



        // Row width is the screen width less the enclosing block's summed insets, read from the
        // top entry without changing it.
        RowWidth = TheRealResolution.x;
        TLBR TheCurrentSpacingValue;
        if (TheSumParentsSpacings.length>0)
        {
            TheCurrentSpacingValue = TheSumParentsSpacings[TheSumParentsSpacings.length-1] as TLBR ;
            RowWidth -= TheCurrentSpacingValue.Left;
            RowWidth -= TheCurrentSpacingValue.Right;
        }

        // In Columns mode every child gets an equal share, whatever its content. For example,
        // RowWidth 900 with 3 children gives ColumnWidth 300. In the other modes each child spans
        // the full row.
        float ColumnWidth = RowWidth / (DisplayChildren==UiDisplayChildren.Columns ? TheArray.length : 1)   ;

        float RowHeightStart = 0;
        float RowHeight = 0;


        int i ;
        // Captured before the loop because each Box child's BlockTop overwrites DisplayChildren;
        // without the copy, later siblings would use the child's mode.
        UiDisplayChildren TheCurrentDisplayChildren = DisplayChildren;
        for ( i=0 ; i<TheArray.length ; i++ )
        {
            RowHeightStart = DomHeight;
            NodeElement TheNodeElement = TheArray[i] as NodeElement ;
            TLBR TheColumnSpacings = new TLBR();

            if (TheCurrentDisplayChildren==UiDisplayChildren.Columns)
            {
                // Column offsets push the child into its slot: with ColumnWidth 300 and 3
                // children, child 1 gets left 300 and right 300.
                TheColumnSpacings.Left = (ColumnWidth * i) ;
                TheColumnSpacings.Right = (ColumnWidth * (TheArray.length-1-i));
            }

            switch ( TheNodeElement.TheType )
            {
                case "Box":
                {
                    int ThisLevelIndex = TheLevelIndex + 1;
                    // A max width of zero means no limit, and a limit applies only when the column
                    // is wider.
                    if (ColumnWidth > TheNodeElement.TheMaxWidth && TheNodeElement.TheMaxWidth!=0)
                    {
                        // HalfDifference is negative here, so subtracting it widens both insets
                        // equally and centres the box. For example, ColumnWidth 1000 and max 600
                        // give -200, so each inset grows by 200 and the box is 600 wide. Each child
                        // starts from fresh insets, so the change holds for this box only.
                        float HalfDifference = (TheNodeElement.TheMaxWidth - ColumnWidth) *0.5f   ;
                        TheColumnSpacings.Left -= HalfDifference  ;
                        TheColumnSpacings.Right -= HalfDifference  ;
                        }
                    // BlockTop, the recursion and BlockBottom must stay in this order so children
                    // are laid out inside the block's insets and then reparented under it.
                    BlockTop(TheNodeElement.TheName, TheColumnSpacings);
                    AddStyleRecrusive(TheNodeElement.TheChildren, ThisLevelIndex);
                    BlockBottom();
                }
                break;
                case "Text":
                {
                    // Text is always laid out as a full-width block, whatever the mode.
                    TextBlock(TheNodeElement.TheName, TheNodeElement.TheString, TheColumnSpacings);
                }
                break;
                case "Button":
                {
                    switch ( TheCurrentDisplayChildren )
                    {
                        case UiDisplayChildren.Inline:
                        {
                            ButtonInline(TheNodeElement.TheName, TheNodeElement.TheString, TheNodeElement.TheGameObject, TheColumnSpacings);
                            // Recentred after each addition, so the row stays centred as it grows.
                            CenterInline();
                        }
                        break;
                        default :
                        {
                            ButtonBlock(TheNodeElement.TheName, TheNodeElement.TheString, TheNodeElement.TheGameObject, TheColumnSpacings);
                        }
                        break;
                    }
                }
                break;
                case "Image":
                {
                    switch ( TheCurrentDisplayChildren )
                    {
                        case UiDisplayChildren.Inline:
                        {
                            ImageInline(TheNodeElement.TheName, TheNodeElement.TheString, TheColumnSpacings);
                            CenterInline();
                        }
                        break;
                        default :
                        {
                            // Outside Inline mode, images fill the column width.
                            ImageSizeFromParentWidth(TheNodeElement.TheName, TheNodeElement.TheString, TheColumnSpacings);
                        }
                        break;
                    }
                }
                break;
            }

            // In Columns and Inline modes children share one row: the cursor returns to the row
            // start after each child and the tallest height is kept; for example children of 40,
            // 60 and 50 advance the cursor by 60.
            if (TheCurrentDisplayChildren==UiDisplayChildren.Columns || TheCurrentDisplayChildren==UiDisplayChildren.Inline)
            {
                float ChildHeight = DomHeight - RowHeightStart;
                DomHeight -= ChildHeight;
                RowHeight = Mathf.Max(RowHeight,ChildHeight);
            }
        }
        if (TheCurrentDisplayChildren==UiDisplayChildren.Columns || TheCurrentDisplayChildren==UiDisplayChildren.Inline) DomHeight += RowHeight  ;

        // Drops this level's inline records; the ChildGameObjects list stays for BlockBottom to
        // pop.
        AddedInlineElements.pop();
        }

    public void Main () {
        }
}
