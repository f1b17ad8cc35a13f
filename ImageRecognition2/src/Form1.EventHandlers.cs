/*
 * Connects the main form's menu and tool-strip items to commands. Each command is built once at
 * startup and wraps one of several things: a LowLevelGraphics filter's Execute method, a form
 * method, a lambda or a dedicated Action class. Bind attaches a snapshot handler to the item's
 * Click and then registers the command with CommonLib.GuiHelper, while BindTool only registers it.
 * When CommonLib.GuiHelper raises its handler event, GuiHelper_ExecutedCommand repaints the active
 * picture, moves the result into a new child window when a snapshot exists, and tiles the windows.
 * m_ImageBeforeAction is the state shared by ItemBeforeAction, which fills it, and
 * GuiHelper_ExecutedCommand, which consumes and clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageRecognition2.Action;
using ImageRecognition2.MouseImageTools;
using LowLevelGraphics;
using LowLevelGraphics.Drawing.FloodFillModes;
using LowLevelGraphics.Extractors;
using LowLevelGraphics.Filter;

namespace ImageRecognition2
{
    public partial class Form1
    {
        #region Members
        /// <summary>
        /// A copy of the active picture taken before an action runs, for "open new window after
        /// action"; null when the option is off.
        /// </summary>
        private Image m_ImageBeforeAction = null;
        #endregion

        /// <summary>
        /// Binds the Action commands and the filters of LowLevelGraphics to the menu and tool-strip
        /// items that have no handler of their own. A filter runs on the active picture through an
        /// ActionExecuteDelegate; after each action the picture is repainted, and "open new window
        /// after action" and "tile after action" take effect.
        /// </summary>
        private void InitializeEventHandlers()
        {
            // GuiHelper_ExecutedCommand is called whenever CommonLib.GuiHelper raises handler, for
            // items bound through Bind and BindTool alike. This method must run once: a second
            // call would subscribe this handler and every Click handler below again, so each click
            // would act twice.
            CommonLib.GuiHelper.handler += new CommonLib.GuiHelper.ExecutedCommandHandler(GuiHelper_ExecutedCommand);

            #region Edit
            // ActionSetBitmap takes a function from bitmap to bitmap. Here each side is multiplied
            // by four, so 320×240 becomes 1280×960, sixteen times the pixel count.
            Bind(size4TimesToolStripMenuItem, new ActionSetBitmap(bmp => BitmapFunctions.Resize(bmp, new Size(bmp.Width * 4, bmp.Height * 4))));
            // Each FilterCommand call builds its filter here at startup, and every later click on
            // the item reuses that same instance, so any setting or state held by the filter
            // carries over from one run to the next.
            Bind(punktToolStripMenuItem, FilterCommand(new CenterPointReflection()));
            #endregion

            #region Filter > Binarization
            // Unlike the next line, ActionParameterByte receives the filter's type rather than an
            // instance, so the two Threshold2 items run through different command classes.
            Bind(thresholdToolStripMenuItem, new ActionParameterByte(typeof(Threshold2)));
            Bind(threshold2ToolStripMenuItem, FilterCommand(new Threshold2()));
            Bind(threshold3ToolStripMenuItem, FilterCommand(new Threshold3()));
            Bind(threshold4ToolStripMenuItem, FilterCommand(new Threshold4()));
            // ChannelMinMax also backs channelsMinMaxToolStripMenuItem in the Color group; the two
            // items hold separate instances, so state on one does not reach the other.
            Bind(thresholdMinMaxToolStripMenuItem, FilterCommand(new ChannelMinMax()));
            Bind(barcodeToolStripMenuItem, new ActionBarcode());
            Bind(sISThresholdToolStripMenuItem, new ActionEdgeByte(typeof(SISThreshold)));
            Bind(variationalThresholdToolStripMenuItem, FilterCommand(new VariationThreshold()));
            Bind(hysteresisThresholdToolStripMenuItem, FilterCommand(new HysteresisThreshold()));
            Bind(environmentThresholdToolStripMenuItem, FilterCommand(new EnvironmentThreshold()));
            Bind(variableThresholdToolStripMenuItem, new ActionVariableThreshold());
            Bind(ditherToolStripMenuItem, FilterCommand(new Dither()));
            #endregion

            #region Filter > Edges
            // ActionEdge receives a number, 1, 2 or 3, one per item; that number is all that
            // separates these three commands.
            Bind(kirshToolStripMenuItem, new ActionEdge(1));
            Bind(prewittToolStripMenuItem, new ActionEdge(2));
            Bind(konvolutionToolStripMenuItem, new ActionEdge(3));
            Bind(sobelToolStripMenuItem, FilterCommand(new Sobel()));
            // ActionEdgeFilter takes the filter instance into a dedicated action class instead of
            // FilterCommand's plain delegate, so these four items run through that class.
            Bind(schnellToolStripMenuItem, new ActionEdgeFilter(new EdgeDetectQuick()));
            Bind(homogenToolStripMenuItem, new ActionEdgeFilter(new EdgeDetectHomogenity()));
            Bind(differenzToolStripMenuItem, new ActionEdgeFilter(new EdgeDetectDifference()));
            Bind(emphasizeToolStripMenuItem, new ActionEdgeFilter(new EdgeEnhance()));
            Bind(horizontalToolStripMenuItem, FilterCommand(new EdgeDetectHorizontal()));
            Bind(verticalToolStripMenuItem, FilterCommand(new EdgeDetectVertical()));
            Bind(differenz2ToolStripMenuItem, FilterCommand(new Difference2()));
            Bind(gaussianOfLaplacianKantenToolStripMenuItem, FilterCommand(new GaussianOfLaplacianEdge()));
            Bind(kompassToolStripMenuItem, FilterCommand(new Compass()));
            Bind(kantenFindenToolStripMenuItem, FilterCommand(new ColorEdgeDetection()));
            Bind(lowpassHighpassEdgesToolStripMenuItem, FilterCommand(new LowpassHighpassEdges()));
            Bind(vertikaleLinienToolStripMenuItem, FilterCommand(new VerticalLines()));
            Bind(horizontaleLinienToolStripMenuItem, FilterCommand(new HorizontalLines()));
            Bind(similarCannyEdgeToolStripMenuItem, FilterCommand(new Deriche()));
            #endregion

            #region Filter > Color
            Bind(grauToolStripMenuItem, FilterCommand(new GrayScale()));
            Bind(sepiaToolStripMenuItem, FilterCommand(new Sepia()));
            Bind(invertierToolStripMenuItem, FilterCommand(new Invert()));
            Bind(rGBCMYExtractionToolStripMenuItem, FilterCommand(new RGBChannelExtract()));
            Bind(colorDifferenceToolStripMenuItem, FilterCommand(new ColorDifference()));
            Bind(colorDifference2ToolStripMenuItem, FilterCommand(new ColorDifference2()));
            // The lambda builds a new ActionChooseColor on each click, so
            // MainFormSingleton.ActivePictureBox is read at click time, not once at startup.
            Bind(colorSelectionlToolStripMenuItem, new ActionExecuteNonFilterDelegate(new ExecuteAction((sender, e) => new ActionChooseColor(MainFormSingleton.ActivePictureBox).Run(sender, e))));
            Bind(ahsbColorToolStripMenuItem, FilterCommand(new AhsbColor()));
            Bind(colorBalanceToolStripMenuItem, FilterCommand(new ColorBalance()));
            Bind(channelsMinMaxToolStripMenuItem, FilterCommand(new ChannelMinMax()));
            Bind(rotateChannelsToolStripMenuItem, FilterCommand(new RotateChannels()));
            Bind(sortChannelsAscendingToolStripMenuItem, FilterCommand(new SortChannels(true)));
            Bind(sortChannelsDescendingToolStripMenuItem, FilterCommand(new SortChannels(false)));
            Bind(normalizeToolStripMenuItem, FilterCommand(new HistogramNormalization()));
            Bind(farbenVerbessernToolStripMenuItem, FilterCommand(new EnhanceColors()));
            Bind(whitePointToolStripMenuItem, FilterCommand(new WhiteColorBalance()));
            Bind(luminanzToolStripMenuItem, FilterCommand(new Luminanz()));
            // A second item with the same filter class; it gets its own Luminanz instance,
            // independent of the one on the previous line.
            Bind(luminanzToolStripMenuItem1, FilterCommand(new Luminanz()));
            Bind(saturationToolStripMenuItem, FilterCommand(new Saettigung()));
            Bind(brightnessToolStripMenuItem, new ActionBrightnessContrast());
            Bind(contrastToolStripMenuItem1, new ActionParameter(typeof(Contrast)));
            Bind(gammaToolStripMenuItem1, new ActionGamma());
            Bind(contrastStretchErweiterungToolStripMenuItem, FilterCommand(new ContrastStretch()));
            // These seven items differ only in the constructor argument, 5 to 200, and each gets
            // its own RoundColors instance.
            Bind(round5ToolStripMenuItem1, FilterCommand(new RoundColors(5)));
            Bind(round10ToolStripMenuItem1, FilterCommand(new RoundColors(10)));
            Bind(round20ToolStripMenuItem1, FilterCommand(new RoundColors(20)));
            Bind(round50ToolStripMenuItem1, FilterCommand(new RoundColors(50)));
            Bind(round100ToolStripMenuItem1, FilterCommand(new RoundColors(100)));
            Bind(round150ToolStripMenuItem, FilterCommand(new RoundColors(150)));
            Bind(round200ToolStripMenuItem, FilterCommand(new RoundColors(200)));
            Bind(rGBFilter22xToolStripMenuItem, FilterCommand(new RGBFilter2()));
            Bind(multiplesOfWhiteToolStripMenuItem, FilterCommand(new FilterMultiples()));
            #endregion

            #region Filter > Segmentation, sharpen, noise, misc
            Bind(segmentationToolStripMenuItem, new ActionSegmentate());
            Bind(segmentation2ToolStripMenuItem, FilterCommand(new SegmentationOtus()));
            Bind(fastSegmentationToolStripMenuItem, FilterCommand(new FastSegmentation()));
            Bind(basisFarbSegmentierungToolStripMenuItem, FilterCommand(new BaseColorSegmentation()));
            Bind(basisFarbSegmentierung2ToolStripMenuItem, FilterCommand(new BaseColorSegmentation2()));
            // BaseColorSegmentation is built here with an explicit BASECOLOR_SEGMENTATION_MODE,
            // while basisFarbSegmentierungToolStripMenuItem uses the parameterless constructor.
            Bind(basisFarbSegmentierung3ToolStripMenuItem, FilterCommand(new BaseColorSegmentation(BASECOLOR_SEGMENTATION_MODE.DEFAULT2)));
            Bind(basisFarbSegmentierung4ToolStripMenuItem, FilterCommand(new BaseColorSegmentation(BASECOLOR_SEGMENTATION_MODE.BASECOLOR)));
            Bind(ownMeanShiftToolStripMenuItem, FilterCommand(new MeanShift()));
            Bind(gaussianUnsharpToolStripMenuItem, FilterCommand(new Unsharp()));
            // A form method can take the place of a filter: UBitmapJaggedToLine fits VoidDelegate,
            // the same delegate type FilterCommand builds from IFilter.Execute, so it runs through
            // the same ActionExecuteDelegate path.
            Bind(gaussianUnsharpSubToolStripMenuItem, new ActionExecuteDelegate(new VoidDelegate(UBitmapJaggedToLine)));
            Bind(unsharpMaskToolStripMenuItem, new ActionUnsharpMask());
            Bind(medianToolStripMenuItem, FilterCommand(new LowLevelGraphics.Filter.Matlabrelated.medfilt2()));
            Bind(meanToolStripMenuItem, FilterCommand(new MeanFilter()));
            Bind(durchschnittToolStripMenuItem, FilterCommand(new Average()));
            Bind(konservativGlättenToolStripMenuItem, FilterCommand(new ConservativeSmoothing()));
            Bind(sigmaToolStripMenuItem, FilterCommand(new Sigma()));
            Bind(lonelyPixelsToolStripMenuItem, FilterCommand(new LonelyPixel()));
            Bind(lonelyHolesToolStripMenuItem, FilterCommand(new Fill()));
            Bind(dejitterToolStripMenuItem, FilterCommand(new Dejitter()));
            Bind(deinterlaceToolStripMenuItem, FilterCommand(new Deinterlace()));
            Bind(noiseToolStripMenuItem, new ActionNoise());
            Bind(jitterToolStripMenuItem, FilterCommand(new Jitter()));
            Bind(fischaugeToolStripMenuItem, new ActionFishEye());
            Bind(gefüllteKreiseToolStripMenuItem, FilterCommand(new Circle()));
            Bind(textureToolStripMenuItem, FilterCommand(new Texture()));
            Bind(weightingToolStripMenuItem, new ActionWeighting());
            Bind(rangFilterToolStripMenuItem, FilterCommand(new Ranking()));
            Bind(warpToolStripMenuItem, FilterCommand(new Warp()));
            Bind(quadrilateralDistorsionToolStripMenuItem, FilterCommand(new QuadrilateralDistortion()));
            Bind(backgroundEstimationToolStripMenuItem, FilterCommand(new BackgroundCorrection()));
            Bind(backgroundEstimationByEdgesStripMenuItem, FilterCommand(new EstimateBoundingBoxByUsingEdges()));
            Bind(verpixelnToolStripMenuItem, FilterCommand(new Coarse()));
            // cbMisc_Click matches ExecuteAction's (sender, e) shape, so an existing click handler
            // serves as the command body; since it goes through Bind, a snapshot is still taken.
            Bind(miscToolStripMenuItem, new ActionExecuteNonFilterDelegate(new ExecuteAction(cbMisc_Click)));
            #endregion

            #region Filter > Experimental, convolution
            Bind(experimental1ToolStripMenuItem, FilterCommand(new Experimental1()));
            // Thickening, Thinning and Skeletonize appear again under Morphology; each item builds
            // its own instance, so the experimental and morphology entries share no filter state.
            Bind(experimentalThickeningToolStripMenuItem, FilterCommand(new Thickening()));
            Bind(experimentalThinningToolStripMenuItem, FilterCommand(new Thinning()));
            Bind(experimentalSkeletonizeToolStripMenuItem1, FilterCommand(new Skeletonize()));
            Bind(customToolStripMenuItem, FilterCommand(new ConvolutionCustom()));
            Bind(anpassbareKonvolutionToolStripMenuItem, new ActionConvolution());
            Bind(makroToolStripMenuItem, FilterCommand(new MacroFilter()));
            // ExecuteLambdaFilter is another form method passed as VoidDelegate, the same way as
            // UBitmapJaggedToLine.
            Bind(lambdaKonvolutionToolStripMenuItem, new ActionExecuteDelegate(new VoidDelegate(ExecuteLambdaFilter)));
            #endregion

            #region Filter > Morphology
            Bind(closeToolStripMenuItem, FilterCommand(new Close()));
            Bind(openToolStripMenuItem1, FilterCommand(new Open()));
            Bind(skeletonizeToolStripMenuItem, FilterCommand(new Skeletonize()));
            Bind(erosionToolStripMenuItem, FilterCommand(new Erode()));
            Bind(dilatationToolStripMenuItem, FilterCommand(new Dilation()));
            Bind(topHatToolStripMenuItem, FilterCommand(new TopHat()));
            Bind(bottomHatToolStripMenuItem, FilterCommand(new BottomHat()));
            Bind(thinningToolStripMenuItem, FilterCommand(new Thinning()));
            Bind(thickeningToolStripMenuItem, FilterCommand(new Thickening()));
            Bind(hitAndMissToolStripMenuItem, FilterCommand(new HitAndMiss()));
            Bind(binaryDilationToolStripMenuItem, FilterCommand(new BinaryDilation()));
            Bind(grauDilationToolStripMenuItem, FilterCommand(new GrayDilation()));
            Bind(dilationToolStripMenuItem, FilterCommand(new Dilate()));
            #endregion

            #region Filter > Frequency, corners, skin
            Bind(lowpassToolStripMenuItem, FilterCommand(new Lowpass()));
            Bind(highpassToolStripMenuItem, FilterCommand(new Highpass()));
            Bind(gabor2ToolStripMenuItem, FilterCommand(new Gabor2()));
            // The full qualification names the class Filter inside the namespace
            // LowLevelGraphics.Filter; a bare Filter here would resolve to the namespace brought
            // in by the using directive.
            Bind(gabor1ToolStripMenuItem, FilterCommand(new LowLevelGraphics.Filter.Filter()));
            Bind(eckeToolStripMenuItem, FilterCommand(new Corner()));
            Bind(ecke2ToolStripMenuItem, FilterCommand(new Corner2()));
            Bind(harrisPlesseyToolStripMenuItem, FilterCommand(new HarrisPlessey()));
            Bind(susanToolStripMenuItem, FilterCommand(new Susan()));
            Bind(wangBradyToolStripMenuItem, FilterCommand(new WangBrady()));
            Bind(trajkovicToolStripMenuItem, FilterCommand(new Trajkovic()));
            Bind(hautfilter1ToolStripMenuItem, FilterCommand(new SkinFilter1()));
            Bind(hautfilter2ToolStripMenuItem, FilterCommand(new SkinFilter2()));
            Bind(hautfilter4ToolStripMenuItem, FilterCommand(new SkinFilter4()));
            Bind(hautfilter6ToolStripMenuItem, FilterCommand(new SkinFilter6()));
            Bind(complexSkinDetectionToolStripMenuItem, FilterCommand(new ComplexSkinDetection()));
            #endregion

            #region Filter > Blend modes, multiple sources (two pictures)
            // ActionTwoSourceFilters receives one filter instance meant to combine two pictures;
            // the second source is not chosen in this method.
            Bind(hartesLichtToolStripMenuItem, new ActionTwoSourceFilters(new HartesLicht()));
            Bind(weichesLichtToolStripMenuItem, new ActionTwoSourceFilters(new WeichesLicht()));
            Bind(linearesLichtToolStripMenuItem, new ActionTwoSourceFilters(new LinearesLicht()));
            Bind(überlagernToolStripMenuItem, new ActionTwoSourceFilters(new Ueberlagern()));
            Bind(ausschlussToolStripMenuItem, new ActionTwoSourceFilters(new Ausschluss()));
            Bind(lichtpunkteToolStripMenuItem, new ActionTwoSourceFilters(new Lichtpunkte()));
            Bind(strahlendesLichtToolStripMenuItem, new ActionTwoSourceFilters(new StrahlendesLicht()));
            Bind(multiplizierenToolStripMenuItem, new ActionTwoSourceFilters(new Multiplizieren()));
            Bind(umgekehrtMultiplizierenToolStripMenuItem, new ActionTwoSourceFilters(new UmgekehrtMultiplizieren()));
            Bind(linearAbwedelnToolStripMenuItem, new ActionTwoSourceFilters(new LinearAbwedeln()));
            Bind(linearNachbelichtenToolStripMenuItem, new ActionTwoSourceFilters(new LinearNachbelichten()));
            // OR, And, NAnd, Add and Sub are each bound to three items, and XOR, Divide,
            // Multiplication and Average to two; every item gets its own command and filter
            // instance.
            Bind(oRToolStripMenuItem, new ActionTwoSourceFilters(new OR()));
            Bind(orToolStripMenuItem1, new ActionTwoSourceFilters(new OR()));
            Bind(oRToolStripMenuItem2, new ActionTwoSourceFilters(new OR()));
            Bind(aNDToolStripMenuItem, new ActionTwoSourceFilters(new And()));
            Bind(andToolStripMenuItem1, new ActionTwoSourceFilters(new And()));
            Bind(andToolStripMenuItem2, new ActionTwoSourceFilters(new And()));
            Bind(nANDToolStripMenuItem, new ActionTwoSourceFilters(new NAnd()));
            Bind(nandToolStripMenuItem1, new ActionTwoSourceFilters(new NAnd()));
            Bind(nAndToolStripMenuItem2, new ActionTwoSourceFilters(new NAnd()));
            Bind(additionToolStripMenuItem, new ActionTwoSourceFilters(new Add()));
            Bind(addToolStripMenuItem, new ActionTwoSourceFilters(new Add()));
            Bind(addToolStripMenuItem2, new ActionTwoSourceFilters(new Add()));
            Bind(subtractionToolStripMenuItem, new ActionTwoSourceFilters(new Sub()));
            Bind(subToolStripMenuItem, new ActionTwoSourceFilters(new Sub()));
            Bind(subToolStripMenuItem2, new ActionTwoSourceFilters(new Sub()));
            Bind(xorToolStripMenuItem, new ActionTwoSourceFilters(new XOR()));
            Bind(xORToolStripMenuItem2, new ActionTwoSourceFilters(new XOR()));
            Bind(divideToolStripMenuItem, new ActionTwoSourceFilters(new Divide()));
            Bind(divideToolStripMenuItem2, new ActionTwoSourceFilters(new Divide()));
            Bind(multiplicateToolStripMenuItem, new ActionTwoSourceFilters(new Multiplication()));
            Bind(multiplicateToolStripMenuItem2, new ActionTwoSourceFilters(new Multiplication()));
            // Average also serves as a single-source FilterCommand on
            // durchschnittToolStripMenuItem; here the same class goes to the two-source action.
            Bind(averageToolStripMenuItem, new ActionTwoSourceFilters(new Average()));
            Bind(averageToolStripMenuItem2, new ActionTwoSourceFilters(new Average()));
            Bind(moduloToolStripMenuItem, new ActionTwoSourceFilters(new Modulo()));
            Bind(sameColorValuesToolStripMenuItem, new ActionTwoSourceFilters(new SameColorValues(true)));
            #endregion

            #region Extractors, 3D, analysis
            Bind(colorBlobExtractorToolStripMenuItem, new ActionColorBlobExtractor());
            // Each AutoCrop item gets its own instance. These two set DrawRectangle to false,
            // while the analyse-mode item leaves DrawRectangle at its class default. Crop matches
            // VoidDelegate.
            Bind(autoCropToolStripMenuItem, new ActionExecuteDelegate(new VoidDelegate(new AutoCrop { DrawRectangle = false }.Crop)));
            Bind(autoCropToolStripMenuItem1, new ActionExecuteDelegate(new VoidDelegate(new AutoCrop { DrawRectangle = false }.Crop)));
            Bind(autoCropAnalyseModeToolStripMenuItem, new ActionExecuteDelegate(new VoidDelegate(new AutoCrop().Crop)));
            Bind(objektExtraktorToolStripMenuItem, new ActionExecuteNonFilterDelegate(new ExecuteAction((sender, e) => new ActionExtractor(MainFormSingleton.ActivePictureBox).Run(sender, e))));
            Bind(impainterToolStripMenuItem, new ActionImpainter());
            Bind(contourExtraction2StepsToolStripMenuItem, FilterCommand(new ContourExtractionTwoSteps()));
            Bind(cutFromMaskToolStripMenuItem, new ActionCutFromMask());
            // Anaglyph, DisparityMap and StereoFromStillAndDepthmap also go through
            // ActionTwoSourceFilters, so they use the same two-picture path as the blend modes.
            Bind(createAnaglyphToolStripMenuItem, new ActionTwoSourceFilters(new Anaglyph()));
            Bind(disparityMapToolStripMenuItem, new ActionTwoSourceFilters(new DisparityMap()));
            Bind(depthmapToolStripMenuItem, new ActionTwoSourceFilters(new StereoFromStillAndDepthmap()));
            Bind(distanzToolStripMenuItem, FilterCommand(new DistanceTransform()));
            #endregion

            #region Tool strip
            // Bound with Bind, so unlike the buttons that follow, this command gets a snapshot for
            // open-new-window.
            Bind(toolStripButtonAverageGray, new ActionCreateAverageGrayImage(true));
            // Selecting a tool does not change the picture, so BindTool skips the snapshot.
            // ActiveFormChild is read at click time, and ActivateTool receives the tool's type and
            // true.
            BindTool(toolStripButtonSelectRectangle, new ActionExecuteNonFilterDelegate(new ExecuteAction((sender, e) => MainFormSingleton.ActiveFormChild.ActivateTool(typeof(SelectionTool), true))));
            BindTool(toolStripButtonSelect, new ActionExecuteNonFilterDelegate(new ExecuteAction((sender, e) => MainFormSingleton.ActiveFormChild.ActivateTool(typeof(MoveTool), true))));
            // Flood fill commands are bound without a snapshot as well; each gets its own fill
            // mode object, MapFill or FloodFill3.
            BindTool(mode2ToolStripMenuItem, new ActionFloodFill(new MapFill()));
            BindTool(mode3ToolStripMenuItem, new ActionFloodFill(new FloodFill3()));
            #endregion
        }

        #region Binding
        /// <summary>
        /// The command that runs the filter on the active picture.
        /// </summary>
        private static ActionExecuteDelegate FilterCommand(IFilter _filter)
        {
            // The delegate keeps a reference to the filter instance as its target, so the filter
            // lives as long as the command that holds the delegate.
            return new ActionExecuteDelegate(new VoidDelegate(_filter.Execute));
        }

        /// <summary>
        /// Binds a command that changes the picture: the picture is remembered before it runs
        /// (for "open new window after action").
        /// </summary>
        private void Bind(ToolStripItem _item, AbstractCommand _command)
        {
            // ItemBeforeAction is attached before BindTool hands the command to GuiHelper. Click
            // handlers run in the order they were added, so if SetEventHandler also hooks Click,
            // the snapshot is copied before the command runs. Swapping these two lines would copy
            // the already changed picture.
            _item.Click += new EventHandler(ItemBeforeAction);
            BindTool(_item, _command);
        }

        /// <summary>
        /// Binds a command through CommonLib's GuiHelper (the item's Tag is the command).
        /// </summary>
        private void BindTool(ToolStripItem _item, AbstractCommand _command)
        {
            // Every command's Description becomes the item's Name, e.g. "sobelToolStripMenuItem",
            // so two items bound to equal commands still carry distinct descriptions.
            _command.Description = _item.Name;
            CommonLib.GuiHelper.SetEventHandler(_item, _command);
        }

        /// <summary>
        /// Handles Click for items bound through Bind. It only stores a copy of the active picture
        /// for GuiHelper_ExecutedCommand and never changes the picture itself.
        /// </summary>
        private void ItemBeforeAction(object sender, EventArgs e)
        {
            // Cleared first, so a snapshot left from an earlier click is never paired with this
            // command once the option has been switched off or no picture is shown.
            m_ImageBeforeAction = null;
            // All three conditions must hold: the option is on, a picture box is active, and it
            // has a background image. Otherwise the field stays null and GuiHelper_ExecutedCommand
            // leaves the result where it is.
            if (GuiHelper.m_bOpenNewChildOnAction && MainFormSingleton.ActivePictureBox != null && MainFormSingleton.ActivePictureBox.BackgroundImage != null)
            {
                // Image.Clone returns a separate image, so when the command draws into the
                // original bitmap the snapshot keeps the pre-action pixels; keeping only the
                // reference would leave both pointing at the changed image.
                m_ImageBeforeAction = (Image)MainFormSingleton.ActivePictureBox.BackgroundImage.Clone();
            }
        }

        /// <summary>
        /// After a command: the picture is repainted; with "open new window after action" the
        /// result goes to a new window and the picture before the action comes back; the windows
        /// are tiled when "tile after action" is checked.
        /// </summary>
        private void GuiHelper_ExecutedCommand(object _sender, CommonLib.Action.ICommand _icommand)
        {
            // With no active picture box there is nothing to repaint or move. The early return
            // also skips tiling, and any snapshot stays in the field until the next
            // ItemBeforeAction resets it.
            if (MainFormSingleton.ActivePictureBox == null)
            {
                return;
            }
            // Invalidate queues a repaint, so a command that changed the bitmap in place shows its
            // result.
            MainFormSingleton.ActivePictureBox.Invalidate();
            if (m_ImageBeforeAction != null)
            {
                // The order matters: the result is held aside, the pre-action copy goes back into
                // the current box, and the field is cleared before CreateNewChild, so each
                // snapshot is used once.
                Image imageResult = MainFormSingleton.ActivePictureBox.BackgroundImage;
                MainFormSingleton.ActivePictureBox.BackgroundImage = m_ImageBeforeAction;
                m_ImageBeforeAction = null;
                GuiHelper.CreateNewChild();
                // The result goes to whichever box is active after CreateNewChild returns; the
                // earlier window ends up showing the pre-action picture only if the new child has
                // become the active one by then.
                MainFormSingleton.ActivePictureBox.BackgroundImage = imageResult;
            }
            // The two tiling options are checked one after the other. When both are on, the
            // windows are tiled horizontally and then vertically, so the vertical layout is what
            // remains.
            if (tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Checked)
            {
                LayoutMdi(MdiLayout.TileHorizontal);
            }
            if (tileVerticalAfterActionStripMenuItem.Checked)
            {
                LayoutMdi(MdiLayout.TileVertical);
            }
        }
        #endregion
    }
}
