/*
 * Holds the main Windows Forms window as a Form subclass and declares the controls it uses: a few
 * buttons, a menu strip with a large tree of menu items and separators, a tool strip with buttons,
 * a combo box and drop-down buttons, a status strip with a status label, and a context menu. Every
 * declaration here is a field with no initializer, so each one stays null until some code assigns
 * a control to it. Most fields are private. A few are public, so any code holding a Form1
 * reference can reach those controls directly.
 */
using System.Windows.Forms;
using LowLevelGraphics;
using System.Runtime.Serialization.Formatters.Binary;
using LowLevelGraphics.Filter;
using ImageRecognition2.Action;
using ScriptCompiler2;
using ImageAcquiring;

namespace ImageRecognition2
{
    public partial class Form1 : Form
    {
        #region Declaration

        /// <summary>
        /// Button fields like this one are ordinary Controls, so they appear on the window only
        /// after they are added to a Controls collection. Until a Button is assigned to the field,
        /// any Click handler wiring or property access on it throws a NullReferenceException.
        /// </summary>
        private Button cbMisc;
        private Button cbColorBlobExtractor;
        private Button cbTest;
        /// <summary>
        /// The MenuStrip is the container for the ToolStripMenuItem fields below. A menu item shows
        /// up only when it sits in the Items or DropDownItems collection of a strip or of another
        /// item, so declaring the field alone never puts anything on screen.
        /// </summary>
        private MenuStrip menuStrip1;
        /// <summary>
        /// Each ToolStripMenuItem field can hold at most one live item. In Windows Forms a
        /// ToolStripItem belongs to a single owner at a time, and adding it to a second strip
        /// removes it from the first. That is why the same label needs separate fields, with
        /// numeric suffixes, when it appears in more than one place.
        /// </summary>
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem filterToolStripMenuItem;
        private ToolStripMenuItem binarisierungToolStripMenuItem;
        private ToolStripMenuItem barcodeToolStripMenuItem;
        private ToolStripMenuItem thresholdToolStripMenuItem;
        private ToolStripMenuItem katenToolStripMenuItem;
        private ToolStripMenuItem kirshToolStripMenuItem;
        private ToolStripMenuItem prewittToolStripMenuItem;
        private ToolStripMenuItem cannyToolStripMenuItem;
        private ToolStripMenuItem sobelToolStripMenuItem;
        private ToolStripMenuItem farbeToolStripMenuItem;
        private ToolStripMenuItem grauToolStripMenuItem;
        private ToolStripMenuItem experimentalToolStripMenuItem;
        private ToolStripMenuItem customToolStripMenuItem;
        private ToolStripMenuItem convolutionToolStripMenuItem;
        private ToolStripMenuItem sepiaToolStripMenuItem;
        private ToolStripMenuItem miscToolStripMenuItem;
        /// <summary>
        /// Identifiers with umlauts, such as this one and the größe and störungen fields further
        /// down, are legal because C# accepts Unicode letters in names. Renaming them changes
        /// nothing at run time, but every reference has to change along with the declaration.
        /// </summary>
        private ToolStripMenuItem schärfenToolStripMenuItem;
        private ToolStripMenuItem segmentationToolStripMenuItem;
        private ToolStripMenuItem gammaToolStripMenuItem1;
        private ToolStripMenuItem contrastToolStripMenuItem1;
        private ToolStripMenuItem gaussianUnsharpToolStripMenuItem;
        private ToolStripMenuItem laplaceToolStripMenuItem;
        private ToolStripMenuItem schnellToolStripMenuItem;
        private ToolStripMenuItem konvolutionToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem homogenToolStripMenuItem;
        private ToolStripMenuItem differenzToolStripMenuItem;
        private ToolStripMenuItem emphasizeToolStripMenuItem;
        private ToolStripMenuItem multipleSourcesToolStripMenuItem;
        private ToolStripMenuItem oRToolStripMenuItem;
        private ToolStripMenuItem aNDToolStripMenuItem;
        private ToolStripMenuItem nORToolStripMenuItem;
        private ToolStripMenuItem contrastStretchErweiterungToolStripMenuItem;
        private ToolStripMenuItem nANDToolStripMenuItem;
        private ToolStripMenuItem ownMeanShiftToolStripMenuItem;
        private ToolStripMenuItem basisFarbSegmentierungToolStripMenuItem;
        private ToolStripMenuItem binaryDilationToolStripMenuItem;
        private ToolStripMenuItem grauDilationToolStripMenuItem;
        private ToolStripMenuItem adaptiverThresholdMedianToolStripMenuItem;
        private ToolStripMenuItem additionToolStripMenuItem;
        private ToolStripMenuItem subtractionToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem invertierToolStripMenuItem;
        private ToolStripMenuItem reloadToolStripMenuItem;
        /// <summary>
        /// ToolStripSeparator items only draw a dividing line between neighbouring items and raise
        /// no useful Click. They need their own fields only so they can be placed at a specific
        /// index in an Items collection.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem durchschnittToolStripMenuItem;
        private ToolStripMenuItem störungenEntfernenToolStripMenuItem;
        private ToolStripMenuItem basisFarbSegmentierung2ToolStripMenuItem;
        private ToolStripMenuItem fischaugeToolStripMenuItem;
        private ToolStripMenuItem spiegelnToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem1;
        private ToolStripMenuItem verticalToolStripMenuItem1;
        private ToolStripMenuItem punktToolStripMenuItem;
        private ToolStripMenuItem drehenToolStripMenuItem;
        private ToolStripMenuItem degree90ToolStripMenuItem;
        private ToolStripMenuItem degree180ToolStripMenuItem1;
        private ToolStripMenuItem degree270ToolStripMenuItem2;
        private ToolStripMenuItem brightnessToolStripMenuItem;
        private ToolStripMenuItem rGBCMYExtractionToolStripMenuItem;
        private ToolStripMenuItem rangFilterToolStripMenuItem;
        private ToolStripMenuItem colorDifference2ToolStripMenuItem;
        private ToolStripMenuItem textureToolStripMenuItem;
        private ToolStripMenuItem histogrammToolStripMenuItem;
        private ToolStripMenuItem histogrammToolStripMenuItem1;
        private ToolStripMenuItem createHistogramToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem originalSizeToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem sigmaToolStripMenuItem;
        private ToolStripMenuItem colorSelectionlToolStripMenuItem;
        private ToolStripMenuItem verpixelnToolStripMenuItem;
        private ToolStripMenuItem gefüllteKreiseToolStripMenuItem;
        private ToolStripMenuItem basisFarbSegmentierung3ToolStripMenuItem;
        private ToolStripMenuItem rundenToolStripMenuItem1;
        private ToolStripMenuItem rundenToolStripMenuItem2;
        private ToolStripMenuItem round5ToolStripMenuItem1;
        private ToolStripMenuItem round10ToolStripMenuItem1;
        private ToolStripMenuItem round20ToolStripMenuItem1;
        private ToolStripMenuItem round50ToolStripMenuItem1;
        private ToolStripMenuItem round100ToolStripMenuItem1;
        private ToolStripMenuItem weightingToolStripMenuItem;
        private ToolStripMenuItem fensterToolStripMenuItem;
        private ToolStripMenuItem makrosToolStripMenuItem;
        private ToolStripMenuItem brightnessGradientLeftRightToolStripMenuItem;
        private ToolStripMenuItem luminanzToolStripMenuItem;
        private ToolStripMenuItem helligkeitsVerlaufToolStripMenuItem;
        private ToolStripMenuItem sättigungsVerlaufToolStripMenuItem;
        private ToolStripMenuItem hueVedrlaufToolStripMenuItem;
        private ToolStripMenuItem farbVerlaufToolStripMenuItem1;
        private ToolStripMenuItem helligkeitsprofilLinksrechtsToolStripMenuItem;
        private ToolStripMenuItem luminanceProfileToolStripMenuItem;
        private ToolStripMenuItem sättigungsprofilToolStripMenuItem;
        private ToolStripMenuItem hueProfilToolStripMenuItem;
        private ToolStripMenuItem farbprofilToolStripMenuItem;
        private ToolStripMenuItem hueKreuzToolStripMenuItem;
        private ToolStripMenuItem farbKreuzToolStripMenuItem;
        private ToolStripMenuItem segmentation2ToolStripMenuItem;
        private ToolStripMenuItem bearbeitenToolStripMenuItem;
        private ToolStripMenuItem doubleSizeToolStripMenuItem;
        private ToolStripMenuItem halfSizeToolStripMenuItem;
        private ToolStripMenuItem rotateChannelsToolStripMenuItem;
        private ToolStripMenuItem multiplesOfWhiteToolStripMenuItem;
        private ToolStripMenuItem zuschneidenToolStripMenuItem;
        private ToolStripMenuItem medianToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem fastSegmentationToolStripMenuItem;
        private ToolStripMenuItem ditherToolStripMenuItem;
        private ToolStripMenuItem kantenFindenToolStripMenuItem;
        private ToolStripMenuItem luminanzToolStripMenuItem1;
        private ToolStripMenuItem eigeneLuminanzToolStripMenuItem;
        private ToolStripMenuItem openCodedToolStripMenuItem;
        private ToolStripMenuItem batchcoderToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem sortChannelsAscendingToolStripMenuItem;
        private ToolStripMenuItem noiseToolStripMenuItem;
        private ToolStripMenuItem size4TimesToolStripMenuItem;
        private ToolStripMenuItem quarterSizeToolStripMenuItem;
        private ToolStripMenuItem größeToolStripMenuItem1;
        private ToolStripMenuItem größeToolStripMenuItem2;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        private ToolStripMenuItem defaultFileDialogToolStripMenuItem;
        private ToolStripMenuItem backgroundEstimationToolStripMenuItem;
        private ToolStripMenuItem backgroundEstimationByEdgesStripMenuItem;
        private ToolStripMenuItem linienToolStripMenuItem;
        private ToolStripMenuItem vertikaleLinienToolStripMenuItem;
        private ToolStripMenuItem horizontaleLinienToolStripMenuItem;
        private ToolStripMenuItem gradLinienToolStripMenuItem;
        private ToolStripMenuItem hautToolStripMenuItem;
        private ToolStripMenuItem hautfilter1ToolStripMenuItem;
        private ToolStripMenuItem hautfilter1ToolStripMenuItem1;
        private ToolStripMenuItem hautfilter2ToolStripMenuItem;
        private ToolStripMenuItem hautfilter3ToolStripMenuItem;
        private ToolStripMenuItem hautfilter4ToolStripMenuItem;
        private ToolStripMenuItem hautfilter5ToolStripMenuItem;
        private ToolStripMenuItem linesExperimentalToolStripMenuItem;
        private ToolStripMenuItem lonelyPixelsToolStripMenuItem;
        private ToolStripMenuItem lonelyHolesToolStripMenuItem;
        private ToolStripMenuItem differenz2ToolStripMenuItem;
        private ToolStripMenuItem hautfilter6ToolStripMenuItem;
        private ToolStripMenuItem gaussianOfLaplacianKantenToolStripMenuItem;
        private ToolStripMenuItem basisFarbSegmentierung4ToolStripMenuItem;
        private ToolStripMenuItem ahsbColorToolStripMenuItem;
        private ToolStripMenuItem watershedSegmentationToolStripMenuItem;
        private ToolStripMenuItem colorBalanceToolStripMenuItem;
        private ToolStripMenuItem dilationToolStripMenuItem;
        /// <summary>
        /// cbTest2 through cbTest6 are distinct Button instances. Each one needs its own parent
        /// assignment and its own handler wiring, because nothing here links them to cbTest.
        /// </summary>
        private Button cbTest2;
        /// <summary>
        /// The ToolStrip is a second container, separate from menuStrip1. The toolStripButton and
        /// drop-down fields further down can appear in it, but each item can sit in only one of the
        /// two strips at a time.
        /// </summary>
        private ToolStrip toolStrip1;
        /// <summary>
        /// A ToolStripComboBox hosts a regular ComboBox inside a tool strip. Its list stays empty
        /// until items are added to its Items collection. With no entry selected, SelectedItem is
        /// null and SelectedIndex is -1, so code that reads the choice has to handle that case.
        /// </summary>
        private ToolStripComboBox toolStripComboBox1;
        /// <summary>
        /// ToolStripButton fields act like buttons inside a strip. Setting CheckOnClick on one
        /// makes it toggle its Checked state on each click, which is the usual way tool buttons are
        /// made to behave as modes instead of one-shot commands.
        /// </summary>
        private ToolStripButton toolStripButton1;
        private ToolStripMenuItem skriptToolStripMenuItem;
        private Button cbTest3;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem pasteFromClipboard;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private Button cbTest4;
        private Button cbTest5;
        private Button cbTest6;
        private ToolStripMenuItem frequenzToolStripMenuItem;
        private ToolStripMenuItem lowpassToolStripMenuItem;
        private ToolStripMenuItem highpassToolStripMenuItem;
        private ToolStripMenuItem bandpassToolStripMenuItem;
        private ToolStripMenuItem moravecToolStripMenuItem;
        private ToolStripMenuItem eckenToolStripMenuItem;
        private ToolStripMenuItem eckeToolStripMenuItem;
        private ToolStripMenuItem ecke2ToolStripMenuItem;
        private ToolStripMenuItem korrekturToolStripMenuItem;
        private ToolStripMenuItem deinterlaceToolStripMenuItem;
        private ToolStripMenuItem zeroCrossingEdgeToolStripMenuItem;
        private ToolStripMenuItem harrisPlesseyToolStripMenuItem;
        private ToolStripMenuItem channelMixerToolStripMenuItem;
        private ToolStripMenuItem channelsMinMaxToolStripMenuItem;
        private ToolStripMenuItem konservativGlättenToolStripMenuItem;
        private ToolStripMenuItem dejitterToolStripMenuItem;
        private ToolStripMenuItem deplatzierungToolStripMenuItem;
        private ToolStripMenuItem jitterToolStripMenuItem;
        private ToolStripMenuItem gabor1ToolStripMenuItem;
        private ToolStripMenuItem gabor2ToolStripMenuItem;
        private ToolStripMenuItem meanToolStripMenuItem;
        private ToolStripMenuItem medianToolStripMenuItem1;
        private ToolStripMenuItem crimminsToolStripMenuItem;
        private ToolStripMenuItem makroToolStripMenuItem;
        private ToolStripMenuItem similarCannyEdgeToolStripMenuItem;
        private ToolStripMenuItem farbenVerbessernToolStripMenuItem;
        private ToolStripMenuItem susanToolStripMenuItem;
        private ToolStripMenuItem wangBradyToolStripMenuItem;
        private ToolStripMenuItem round150ToolStripMenuItem;
        private ToolStripMenuItem round200ToolStripMenuItem;
        private ToolStripMenuItem whitePointToolStripMenuItem;
        private ToolStripMenuItem kompassToolStripMenuItem;
        private ToolStripMenuItem threshold2ToolStripMenuItem;
        private ToolStripMenuItem threshold3ToolStripMenuItem;
        private ToolStripMenuItem threshold4ToolStripMenuItem;
        private ToolStripMenuItem thresholdMinMaxToolStripMenuItem;
        private ToolStripMenuItem thresholdMeanToolStripMenuItem;
        private ToolStripMenuItem colorDifferenceToolStripMenuItem;
        private ToolStripMenuItem distanzToolStripMenuItem;
        private ToolStripMenuItem normalizeToolStripMenuItem;
        private ToolStripMenuItem sortChannelsDescendingToolStripMenuItem;
        private ToolStripMenuItem morphologyToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem1;
        private ToolStripMenuItem skeletonizeToolStripMenuItem;
        private ToolStripMenuItem erosionToolStripMenuItem;
        private ToolStripMenuItem dilatationToolStripMenuItem;
        private ToolStripMenuItem topHatToolStripMenuItem;
        private ToolStripMenuItem bottomHatToolStripMenuItem;
        private ToolStripMenuItem thinningToolStripMenuItem;
        private ToolStripMenuItem thickeningToolStripMenuItem;
        private ToolStripMenuItem hitAndMissToolStripMenuItem;
        private ToolStripMenuItem filterAnwendenAufToolStripMenuItem;
        private ToolStripMenuItem extraktorenToolStripMenuItem;
        private ToolStripMenuItem colorBlobExtractorToolStripMenuItem;
        private ToolStripMenuItem autoCropToolStripMenuItem;
        private ToolStripMenuItem objektExtraktorToolStripMenuItem;
        private ToolStripMenuItem freistellungstoolToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem impainterToolStripMenuItem;
        private ToolStripMenuItem autoCropToolStripMenuItem1;
        private ToolStripMenuItem pixelscannerToolStripMenuItem;
        private ToolStripMenuItem anpassbareKonvolutionToolStripMenuItem;
        private ToolStripMenuItem lambdaKonvolutionToolStripMenuItem;
        private ToolStripMenuItem experimental1ToolStripMenuItem;
        private ToolStripMenuItem experimental2ToolStripMenuItem;
        private ToolStripMenuItem experimental3ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem maskeToolStripMenuItem;
        private ToolStripMenuItem saturationToolStripMenuItem;
        private ToolStripMenuItem morphologieToolStripMenuItem1;
        private ToolStripMenuItem experimentalThickeningToolStripMenuItem;
        private ToolStripMenuItem experimentalThinningToolStripMenuItem;
        private ToolStripMenuItem experimental4ToolStripMenuItem;
        private ToolStripMenuItem experimental5ToolStripMenuItem;
        private ToolStripMenuItem photoshopFüllmodiToolStripMenuItem;
        private ToolStripMenuItem hartesLichtToolStripMenuItem;
        private ToolStripMenuItem weichesLichtToolStripMenuItem;
        private ToolStripMenuItem linearesLichtToolStripMenuItem;
        private ToolStripMenuItem überlagernToolStripMenuItem;
        private ToolStripMenuItem farbigNachbelichtenToolStripMenuItem;
        private ToolStripMenuItem farbigAbwedelnToolStripMenuItem;
        private ToolStripMenuItem ausschlussToolStripMenuItem;
        private ToolStripMenuItem lichtpunkteToolStripMenuItem;
        private ToolStripMenuItem strahlendesLichtToolStripMenuItem;
        private ToolStripMenuItem multiplizierenToolStripMenuItem;
        private ToolStripMenuItem umgekehrtMultiplizierenToolStripMenuItem;
        private ToolStripMenuItem linearAbwedelnToolStripMenuItem;
        private ToolStripMenuItem linearNachbelichtenToolStripMenuItem;
        /// <summary>
        /// Like the other strips, the StatusStrip shows only the items in its Items collection. A
        /// status label field therefore displays nothing until it is added there.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripMenuItem geöffneteFensterToolStripMenuItem;
        private ToolStripMenuItem neuesFensterToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripMenuItem iconsToolStripMenuItem;
        private ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private ToolStripMenuItem tileVerticalToolStripMenuItem;
        /// <summary>
        /// This menu item is public where almost all its neighbours are private, so code outside
        /// Form1 can read state such as Checked on it directly. Assigning a new object to the field
        /// does not replace the item already shown in a menu. The old instance stays in its Items
        /// collection, and the field and the screen would then disagree.
        /// </summary>
        public ToolStripMenuItem openNewWindowAfterActionToolStripMenuItem;
        private ToolStripMenuItem andToolStripMenuItem1;
        private ToolStripMenuItem nandToolStripMenuItem1;
        private ToolStripMenuItem xorToolStripMenuItem;
        private ToolStripMenuItem orToolStripMenuItem1;
        private ToolStripMenuItem divideToolStripMenuItem;
        private ToolStripMenuItem multiplicateToolStripMenuItem;
        private ToolStripMenuItem xNorToolStripMenuItem;
        private ToolStripMenuItem averageToolStripMenuItem;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem subToolStripMenuItem;
        private ToolStripMenuItem singleLayerMultiThresholdToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem childsToolStripMenuItem;
        /// <summary>
        /// The Declaration region ends just below this field. A #region only folds text in the
        /// editor and has no effect on compilation, so the fields after it are ordinary members
        /// exactly like those inside it.
        /// </summary>
        private ToolStripMenuItem scriptConsoleToolStripMenuItem;
        #endregion
        /// <summary>
        /// A ContextMenuStrip pops up on right-click only after it is assigned to a control's
        /// ContextMenuStrip property, or when it is shown explicitly with Show. Being public, it
        /// can be attached to controls from outside Form1 as well.
        /// </summary>
        public ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// automaticToolStripMenuItem is public as well. Any reader of its Checked flag from
        /// another object sees the live state only if the item shown in the menu is the same
        /// instance this field holds.
        /// </summary>
        public ToolStripMenuItem automaticToolStripMenuItem;
        /// <summary>
        /// Separator fields numbered 10 through 36 follow the same rule as the earlier ones. The
        /// number in the name says nothing about the position the separator takes in a menu.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem imageAcquiringToolStripMenuItem;
        private ToolStripMenuItem onlineToolStripMenuItem;
        private ToolStripMenuItem scannerToolStripMenuItem;
        private ToolStripMenuItem webcamCapturingDeviceToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem arbitraryToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem rotateToolStripMenuItem;
        private ToolStripMenuItem cWToolStripMenuItem;
        private ToolStripMenuItem cWToolStripMenuItem1;
        private ToolStripMenuItem cCWToolStripMenuItem;
        private ToolStripMenuItem cCWToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem arbitraryToolStripMenuItem;
        /// <summary>
        /// tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem and
        /// tileVerticalAfterActionStripMenuItem are public so their state can be read from outside
        /// Form1. If both are checkable, nothing in these declarations keeps them from being
        /// checked at the same time.
        /// </summary>
        public ToolStripMenuItem tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem;
        public ToolStripMenuItem tileVerticalAfterActionStripMenuItem;
        private ToolStripMenuItem onlineStreamToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem bluetoothToolStripMenuItem;
        private ToolStripMenuItem localPathToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem16;
        /// <summary>
        /// openedWindowsToolStripMenuItem sits next to geöffneteFensterToolStripMenuItem declared
        /// earlier, and the two are separate instances. Changes to the drop-down items of one have
        /// no effect on the other.
        /// </summary>
        private ToolStripMenuItem openedWindowsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripMenuItem imageInfoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripMenuItem screenshotToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem crossingToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem closeAllChildsToolStripMenuItem;
        private ToolStripMenuItem closeAllChildsButActiveToolStripMenuItem;
        private ToolStripMenuItem matchingAlgorithmsToolStripMenuItem;
        private ToolStripMenuItem templateMatchingToolStripMenuItem;
        /// <summary>
        /// The zoom, select, colour picker and mask buttons are independent ToolStripButton
        /// objects. Any rule that only one tool may be active at a time has to be enforced by code
        /// that clears the others' Checked state, since ToolStripButton has no radio-group
        /// behaviour of its own.
        /// </summary>
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripButton toolStripButtonZoomReset;
        private ToolStripButton toolStripButtonSelectRectangle;
        private ToolStripButton toolStripButtonColorPicker;
        private ToolStripButton toolStripButtonSelect;
        private ToolStripButton toolStripButtonMask;
        /// <summary>
        /// A ToolStripDropDownButton opens a list of items when clicked. The andToolStripMenuItem2
        /// through addToolStripMenuItem2 fields can form that list, and they are separate objects
        /// from the similarly named menu items without the 2 suffix, because one item cannot sit in
        /// two lists.
        /// </summary>
        private ToolStripDropDownButton toolStripDropDownButton1;
        /// <summary>
        /// andToolStripMenuItem2 and andToolStripMenuItem1 are distinct objects. A Click handler
        /// wired to one does not fire for the other, so any shared behaviour must be attached to
        /// both.
        /// </summary>
        private ToolStripMenuItem andToolStripMenuItem2;
        private ToolStripMenuItem nAndToolStripMenuItem2;
        private ToolStripMenuItem xORToolStripMenuItem2;
        private ToolStripMenuItem oRToolStripMenuItem2;
        private ToolStripMenuItem divideToolStripMenuItem2;
        private ToolStripMenuItem multiplicateToolStripMenuItem2;
        private ToolStripMenuItem xNorToolStripMenuItem2;
        private ToolStripMenuItem averageToolStripMenuItem2;
        private ToolStripMenuItem subToolStripMenuItem2;
        private ToolStripMenuItem addToolStripMenuItem2;
        /// <summary>
        /// toolStripButtonAverageGray, toolStripButtonWhitePoint, toolStripButtonBlackPoints and
        /// toolStripButtonGrayPoints are separate buttons, each with its own Click event and
        /// Checked state.
        /// </summary>
        private ToolStripButton toolStripButtonAverageGray;
        /// <summary>
        /// The status label is public, so outside code can set its Text. Like any control, it has
        /// to be updated on the UI thread that created it, which means a worker thread must marshal
        /// through Invoke or BeginInvoke on the form.
        /// </summary>
        public ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripButton toolStripButtonWhitePoint;
        private ToolStripButton toolStripButtonBlackPoints;
        private ToolStripButton toolStripButtonGrayPoints;
        /// <summary>
        /// toolStripDropDownButtonFloodFill is a second drop-down button, independent of
        /// toolStripDropDownButton1. mode1 through mode3 below can form its list, and nothing in
        /// these declarations makes their checked states exclusive of one another.
        /// </summary>
        private ToolStripDropDownButton toolStripDropDownButtonFloodFill;
        private ToolStripMenuItem mode1ToolStripMenuItem;
        private ToolStripMenuItem mode2ToolStripMenuItem;
        private ToolStripMenuItem mode3ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem colorSampleToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripMenuItem experimentalSkeletonizeToolStripMenuItem1;
        private ToolStripMenuItem colorSamplesToolStripMenuItem;
        private ToolStripMenuItem complexSkinDetectionToolStripMenuItem;
        private ToolStripMenuItem contourExtraction2StepsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripMenuItem simpleBlobExtractorToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem23;
        private ToolStripMenuItem executeFilterToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem26;
        private ToolStripMenuItem moduloToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem27;
        private ToolStripMenuItem dToolStripMenuItem;
        private ToolStripMenuItem createAnaglyphToolStripMenuItem;
        private ToolStripMenuItem disparityMapToolStripMenuItem;
        private ToolStripMenuItem extractAnaglyphToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem28;
        private ToolStripMenuItem open3dPicToolStripMenuItem;
        private ToolStripMenuItem newWindowopenCopyToolStripMenuItem;
        private ToolStripMenuItem newWindowlastLoadedToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem29;
        /// <summary>
        /// sameSizeToolStripMenuItem, sameWidthToolStripMenuItem and sameHeightToolStripMenuItem
        /// are three independent items, so each needs its own Click wiring.
        /// </summary>
        private ToolStripMenuItem sameSizeToolStripMenuItem;
        private ToolStripMenuItem sameWidthToolStripMenuItem;
        private ToolStripMenuItem sameHeightToolStripMenuItem;
        private ToolStripMenuItem colorFilterToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem25;
        private ToolStripMenuItem reexecutePreviousFilterToolStripMenuItem;
        private ToolStripMenuItem lowpassHighpassEdgesToolStripMenuItem;
        private ToolStripMenuItem quadrilateralDistorsionToolStripMenuItem;
        private ToolStripMenuItem lensDistorsionToolStripMenuItem;
        private ToolStripMenuItem warpToolStripMenuItem;
        private ToolStripMenuItem unsharpMaskToolStripMenuItem;
        private ToolStripMenuItem convolutionToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem30;
        private ToolStripMenuItem depthmapToolStripMenuItem;
        private ToolStripMenuItem trajkovicToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem31;
        /// <summary>
        /// The layout items below (zoom, stretch, none, center, tile) correspond one to one to the
        /// five PictureBoxSizeMode-like choices, but the declarations alone link them to nothing.
        /// Keeping exactly one of them checked is up to whatever handles their clicks.
        /// </summary>
        private ToolStripMenuItem imageLayoutToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem stretchToolStripMenuItem;
        private ToolStripMenuItem noneToolStripMenuItem;
        private ToolStripMenuItem centerToolStripMenuItem;
        private ToolStripMenuItem tileToolStripMenuItem;
        /// <summary>
        /// The interpolation items below (none, bicubic, default, bilinear, nearest neighbour, high
        /// quality bilinear, high quality bicubic, low, high) are nine separate objects. Any
        /// exclusive selection among them again has to be kept by code that unchecks the rest.
        /// </summary>
        private ToolStripMenuItem interpolationModeToolStripMenuItem;
        private ToolStripMenuItem noneToolStripMenuItem1;
        private ToolStripMenuItem bicubicToolStripMenuItem;
        private ToolStripMenuItem defaultToolStripMenuItem;
        private ToolStripMenuItem bilinearToolStripMenuItem;
        private ToolStripMenuItem nearestNeighbourToolStripMenuItem;
        private ToolStripMenuItem highQualityBilinearToolStripMenuItem;
        private ToolStripMenuItem highQualityBicubicToolStripMenuItem;
        private ToolStripMenuItem lowToolStripMenuItem;
        private ToolStripMenuItem highToolStripMenuItem;
        private ToolStripMenuItem analysisToolStripMenuItem;
        private ToolStripMenuItem analyseToolStripMenuItem;
        private ToolStripMenuItem extractDisparityMapToolStripMenuItem;
        private ToolStripMenuItem extractLeftRightJPSToolStripMenuItem;
        private ToolStripMenuItem deanaglyphToolStripMenuItem;
        private ToolStripMenuItem updateFilterlistToolStripMenuItem;

        /// <summary>
        /// minimizeAllToolStripMenuItem, maximizeAllToolStripMenuItem and
        /// normalSizeToolStripMenuItem are three separate commands with no shared state in these
        /// declarations.
        /// </summary>
        private ToolStripMenuItem minimizeAllToolStripMenuItem;
        private ToolStripMenuItem maximizeAllToolStripMenuItem;
        private ToolStripMenuItem normalSizeToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem32;
        private ToolStripMenuItem sameColorValuesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem33;
        private ToolStripMenuItem base64FL2IBarcodeToolStripMenuItem;
        private ToolStripMenuItem gaussianUnsharpSubToolStripMenuItem;
        private ToolStripMenuItem lineDetectorToolStripMenuItem;
        private ToolStripMenuItem filter2ToolStripMenuItem;
        private ToolStripMenuItem colorToolStripMenuItem;
        private ToolStripMenuItem variationsToolStripMenuItem;
        private ToolStripMenuItem cutFromMaskToolStripMenuItem;
        private ToolStripMenuItem rGBFilter22xToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem34;
        /// <summary>
        /// redoLastCommandToolStripMenuItem and commandListToolStripMenuItem are plain items. They
        /// carry no command history themselves, so any list they present has to be supplied by
        /// their handlers.
        /// </summary>
        private ToolStripMenuItem redoLastCommandToolStripMenuItem;
        private ToolStripMenuItem commandListToolStripMenuItem;
        private ToolStripMenuItem openLastLoadedToolStripMenuItem;
        private ToolStripMenuItem openLastSavedToolStripMenuItem;
        private ToolStripMenuItem adjustBrightnessToolStripMenuItem;
        private ToolStripMenuItem adjustBrightnessToolStripMenuItem1;
        private ToolStripMenuItem variableThresholdToolStripMenuItem;
        private ToolStripMenuItem autoCropAnalyseModeToolStripMenuItem;

        private ToolStripMenuItem openFromUrlToolStripMenuItem;
        private ToolStripMenuItem seamcarvingToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem35;
        private ToolStripMenuItem openVideoToolStripMenuItem;
        private ToolStripMenuItem videoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem36;
        private ToolStripMenuItem examplesToolStripMenuItem;
        private ToolStripMenuItem extractLeftRightInterlacedToolStripMenuItem;
        private ToolStripMenuItem interlacedToAnaglyphToolStripMenuItem;
        /// <summary>
        /// sISThresholdToolStripMenuItem, variationalThresholdToolStripMenuItem,
        /// hysteresisThresholdToolStripMenuItem and environmentThresholdToolStripMenuItem sit next
        /// to the earlier threshold fields, and each is a distinct instance with its own event.
        /// </summary>
        private ToolStripMenuItem sISThresholdToolStripMenuItem;
        private ToolStripMenuItem variationalThresholdToolStripMenuItem;
        private ToolStripMenuItem hysteresisThresholdToolStripMenuItem;
        private ToolStripMenuItem environmentThresholdToolStripMenuItem;
        /// <summary>
        /// toolStripMenuItem37 is typed ToolStripMenuItem, unlike most earlier fields with this
        /// naming pattern, which are separators. It is therefore a clickable item that can carry
        /// text and drop-down items of its own.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem37;
        /// <summary>
        /// imageToolStripMenuItem is the last field. Like every other field here it stays null
        /// until an instance is assigned, so any handler wiring that runs before that assignment
        /// fails on it.
        /// </summary>
        private ToolStripMenuItem imageToolStripMenuItem;
    }
}
