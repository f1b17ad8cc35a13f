namespace ImageRecognition2
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbMisc = new System.Windows.Forms.Button();
            this.cbColorBlobExtractor = new System.Windows.Forms.Button();
            this.cbTest = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.binarisierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barcodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.katenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kirshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prewittToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cannyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimentalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sepiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schärfenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.segmentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gammaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contrastToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianUnsharpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.laplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schnellToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konvolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homogenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differenzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emphasizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleSourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aNDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nORToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contrastStretchErweiterungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nANDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownMeanShiftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basisFarbSegmentierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.binaryDilationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grauDilationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adaptiverThresholdMedianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.additionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subtractionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.durchschnittToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.störungenEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basisFarbSegmentierung2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fischaugeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spiegelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.punktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drehenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.degree90ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.degree180ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.degree270ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rGBCMYExtractionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDifference2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histogrammToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histogrammToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.createHistogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.originalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.sigmaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorSelectionlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verpixelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gefüllteKreiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basisFarbSegmentierung3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rundenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rundenToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.round5ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.round10ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.round20ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.round50ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.round100ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.weightingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fensterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessGradientLeftRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.luminanzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helligkeitsVerlaufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sättigungsVerlaufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hueVedrlaufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbVerlaufToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helligkeitsprofilLinksrechtsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.luminanceProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sättigungsprofilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hueProfilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbprofilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hueKreuzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbKreuzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.segmentation2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doubleSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.halfSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplesOfWhiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zuschneidenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fastSegmentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ditherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kantenFindenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.luminanzToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eigeneLuminanzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openCodedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchcoderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.sortChannelsAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.size4TimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quarterSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.größeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.größeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultFileDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundEstimationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundEstimationByEdgesStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vertikaleLinienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontaleLinienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradLinienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter1ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linesExperimentalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lonelyPixelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lonelyHolesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differenz2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hautfilter6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianOfLaplacianKantenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basisFarbSegmentierung4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ahsbColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.watershedSegmentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorBalanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dilationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbTest2 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.skriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbTest3 = new System.Windows.Forms.Button();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteFromClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbTest4 = new System.Windows.Forms.Button();
            this.cbTest5 = new System.Windows.Forms.Button();
            this.cbTest6 = new System.Windows.Forms.Button();
            this.frequenzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowpassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highpassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandpassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moravecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eckeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ecke2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.korrekturToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deinterlaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCrossingEdgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.harrisPlesseyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.channelMixerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.channelsMinMaxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konservativGlättenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dejitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deplatzierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gabor1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gabor2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.crimminsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.similarCannyEdgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbenVerbessernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.susanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wangBradyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.round150ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.round200ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whitePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kompassToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threshold2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threshold3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threshold4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thresholdMinMaxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thresholdMeanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDifferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.distanzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortChannelsDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.morphologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.skeletonizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.erosionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dilatationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topHatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomHatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thinningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickeningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hitAndMissToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterAnwendenAufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extraktorenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorBlobExtractorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objektExtraktorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.freistellungstoolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.impainterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCropToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pixelscannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anpassbareKonvolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lambdaKonvolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimental1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimental2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimental3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.maskeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saturationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.morphologieToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.experimentalThickeningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimentalThinningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimental4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimental5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.photoshopFüllmodiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hartesLichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weichesLichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linearesLichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überlagernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbigNachbelichtenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbigAbwedelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ausschlussToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lichtpunkteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strahlendesLichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.umgekehrtMultiplizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linearAbwedelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linearNachbelichtenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.geöffneteFensterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuesFensterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openNewWindowAfterActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.andToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nandToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.xorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.divideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xNorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.averageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleLayerMultiThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.childsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.automaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.imageAcquiringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webcamCapturingDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.arbitraryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cWToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cCWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cCWToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.arbitraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalAfterActionStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.bluetoothToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.openedWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.imageInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.screenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.crossingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.closeAllChildsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllChildsButActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.matchingAlgorithmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.templateMatchingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectRectangle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonColorPicker = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMask = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.andToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.nAndToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.xORToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.oRToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.divideToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplicateToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.xNorToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.averageToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.subToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonAverageGray = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripButtonWhitePoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBlackPoints = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGrayPoints = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonFloodFill = new System.Windows.Forms.ToolStripDropDownButton();
            this.mode1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mode2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mode3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.colorSampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.experimentalSkeletonizeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.colorSamplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.complexSkinDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contourExtraction2StepsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.simpleBlobExtractorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.executeFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.moduloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
            this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createAnaglyphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disparityMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractAnaglyphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripSeparator();
            this.open3dPicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newWindowopenCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newWindowlastLoadedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripSeparator();
            this.sameSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.reexecutePreviousFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowpassHighpassEdgesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quadrilateralDistorsionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lensDistorsionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.warpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unsharpMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convolutionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
            this.depthmapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trajkovicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripSeparator();
            this.imageLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stretchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interpolationModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bicubicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bilinearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nearestNeighbourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highQualityBilinearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highQualityBicubicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analyseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractDisparityMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractLeftRightJPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deanaglyphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFilterlistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimizeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maximizeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripSeparator();
            this.sameColorValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripSeparator();
            this.base64FL2IBarcodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianUnsharpSubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineDetectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutFromMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rGBFilter22xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripSeparator();
            this.redoLastCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLastLoadedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLastSavedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustBrightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustBrightnessToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.variableThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCropAnalyseModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFromUrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seamcarvingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripSeparator();
            this.openVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem36 = new System.Windows.Forms.ToolStripSeparator();
            this.examplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractLeftRightInterlacedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interlacedToAnaglyphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sISThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variationalThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hysteresisThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.environmentThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem37 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbMisc
            // 
            this.cbMisc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbMisc.Location = new System.Drawing.Point(12, 680);
            this.cbMisc.Name = "cbMisc";
            this.cbMisc.Size = new System.Drawing.Size(75, 23);
            this.cbMisc.TabIndex = 0;
            this.cbMisc.Text = "Misc";
            this.cbMisc.UseVisualStyleBackColor = true;
            this.cbMisc.Click += new System.EventHandler(this.cbMisc_Click);
            // 
            // cbColorBlobExtractor
            // 
            this.cbColorBlobExtractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbColorBlobExtractor.Location = new System.Drawing.Point(93, 680);
            this.cbColorBlobExtractor.Name = "cbColorBlobExtractor";
            this.cbColorBlobExtractor.Size = new System.Drawing.Size(75, 23);
            this.cbColorBlobExtractor.TabIndex = 1;
            this.cbColorBlobExtractor.Text = "Color Blob Extractor";
            this.cbColorBlobExtractor.UseVisualStyleBackColor = true;
            this.cbColorBlobExtractor.Click += new System.EventHandler(this.cbColorBlobExtractor_Click);
            // 
            // cbTest
            // 
            this.cbTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest.Location = new System.Drawing.Point(174, 680);
            this.cbTest.Name = "cbTest";
            this.cbTest.Size = new System.Drawing.Size(75, 23);
            this.cbTest.TabIndex = 2;
            this.cbTest.Text = "Test";
            this.cbTest.UseVisualStyleBackColor = true;
            this.cbTest.Click += new System.EventHandler(this.cbTest_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.editToolStripMenuItem,
            this.bearbeitenToolStripMenuItem,
            this.filterToolStripMenuItem,
            this.extraktorenToolStripMenuItem,
            this.analysisToolStripMenuItem,
            this.dToolStripMenuItem,
            this.fensterToolStripMenuItem,
            this.einstellungenToolStripMenuItem,
            this.skriptToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.geöffneteFensterToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.reloadToolStripMenuItem,
            this.openLastLoadedToolStripMenuItem,
            this.openLastSavedToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem4,
            this.openCodedToolStripMenuItem,
            this.batchcoderToolStripMenuItem,
            this.toolStripMenuItem5,
            this.openFromUrlToolStripMenuItem,
            this.toolStripMenuItem35,
            this.openVideoToolStripMenuItem,
            this.videoToolStripMenuItem,
            this.toolStripMenuItem36,
            this.base64FL2IBarcodeToolStripMenuItem,
            this.examplesToolStripMenuItem,
            this.toolStripMenuItem10,
            this.imageAcquiringToolStripMenuItem,
            this.toolStripMenuItem15,
            this.quitToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(Form1.quitToolStripMenuItem_Click);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.binarisierungToolStripMenuItem,
            this.katenToolStripMenuItem,
            this.farbeToolStripMenuItem,
            this.segmentationToolStripMenuItem,
            this.schärfenToolStripMenuItem,
            this.störungenEntfernenToolStripMenuItem,
            this.morphologyToolStripMenuItem,
            this.morphologieToolStripMenuItem1,
            this.frequenzToolStripMenuItem,
            this.eckenToolStripMenuItem,
            this.hautToolStripMenuItem,
            this.photoshopFüllmodiToolStripMenuItem,
            this.multipleSourcesToolStripMenuItem,
            this.experimentalToolStripMenuItem,
            this.convolutionToolStripMenuItem,
            this.toolStripMenuItem23,
            this.noiseToolStripMenuItem,
            this.jitterToolStripMenuItem,
            this.deplatzierungToolStripMenuItem,
            this.fischaugeToolStripMenuItem,
            this.verpixelnToolStripMenuItem,
            this.gefüllteKreiseToolStripMenuItem,
            this.textureToolStripMenuItem,
            this.weightingToolStripMenuItem,
            this.rangFilterToolStripMenuItem,
            this.warpToolStripMenuItem,
            this.lensDistorsionToolStripMenuItem,
            this.quadrilateralDistorsionToolStripMenuItem,
            this.seamcarvingToolStripMenuItem,
            this.backgroundEstimationToolStripMenuItem,
            this.backgroundEstimationByEdgesStripMenuItem,
            this.miscToolStripMenuItem,
            this.makrosToolStripMenuItem,
            this.filter2ToolStripMenuItem,
            this.toolStripMenuItem25,
            this.executeFilterToolStripMenuItem,
            this.filterAnwendenAufToolStripMenuItem,
            this.updateFilterlistToolStripMenuItem});
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Text = "Filter";
            // 
            // binarisierungToolStripMenuItem
            // 
            this.binarisierungToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thresholdToolStripMenuItem,
            this.threshold2ToolStripMenuItem,
            this.threshold3ToolStripMenuItem,
            this.threshold4ToolStripMenuItem,
            this.thresholdMinMaxToolStripMenuItem,
            this.thresholdMeanToolStripMenuItem,
            this.adaptiverThresholdMedianToolStripMenuItem,
            this.variableThresholdToolStripMenuItem,
            this.environmentThresholdToolStripMenuItem,
            this.singleLayerMultiThresholdToolStripMenuItem,
            this.sISThresholdToolStripMenuItem,
            this.variationalThresholdToolStripMenuItem,
            this.hysteresisThresholdToolStripMenuItem,
            this.toolStripMenuItem13,
            this.barcodeToolStripMenuItem,
            this.ditherToolStripMenuItem});
            this.binarisierungToolStripMenuItem.Name = "binarisierungToolStripMenuItem";
            this.binarisierungToolStripMenuItem.Text = "Binarisierung";
            // 
            // barcodeToolStripMenuItem
            // 
            this.barcodeToolStripMenuItem.Name = "barcodeToolStripMenuItem";
            this.barcodeToolStripMenuItem.Text = "Barcode";
            // 
            // thresholdToolStripMenuItem
            // 
            this.thresholdToolStripMenuItem.Name = "thresholdToolStripMenuItem";
            this.thresholdToolStripMenuItem.Text = "Threshold";
            // 
            // katenToolStripMenuItem
            // 
            this.katenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kirshToolStripMenuItem,
            this.prewittToolStripMenuItem,
            this.cannyToolStripMenuItem,
            this.sobelToolStripMenuItem,
            this.laplaceToolStripMenuItem,
            this.schnellToolStripMenuItem,
            this.konvolutionToolStripMenuItem,
            this.horizontalToolStripMenuItem,
            this.verticalToolStripMenuItem,
            this.homogenToolStripMenuItem,
            this.differenzToolStripMenuItem,
            this.differenz2ToolStripMenuItem,
            this.emphasizeToolStripMenuItem,
            this.gaussianOfLaplacianKantenToolStripMenuItem,
            this.zeroCrossingEdgeToolStripMenuItem,
            this.similarCannyEdgeToolStripMenuItem,
            this.kompassToolStripMenuItem,
            this.kantenFindenToolStripMenuItem,
            this.lowpassHighpassEdgesToolStripMenuItem,
            this.lineDetectorToolStripMenuItem,
            this.linienToolStripMenuItem});
            this.katenToolStripMenuItem.Name = "katenToolStripMenuItem";
            this.katenToolStripMenuItem.Text = "Kanten";
            // 
            // kirshToolStripMenuItem
            // 
            this.kirshToolStripMenuItem.Name = "kirshToolStripMenuItem";
            this.kirshToolStripMenuItem.Text = "Kirsh";
            // 
            // prewittToolStripMenuItem
            // 
            this.prewittToolStripMenuItem.Name = "prewittToolStripMenuItem";
            this.prewittToolStripMenuItem.Text = "Prewitt";
            // 
            // cannyToolStripMenuItem
            // 
            this.cannyToolStripMenuItem.Name = "cannyToolStripMenuItem";
            this.cannyToolStripMenuItem.Text = "Canny";
            // 
            // sobelToolStripMenuItem
            // 
            this.sobelToolStripMenuItem.Name = "sobelToolStripMenuItem";
            this.sobelToolStripMenuItem.Text = "Sobel";
            // 
            // farbeToolStripMenuItem
            // 
            this.farbeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grauToolStripMenuItem,
            this.sepiaToolStripMenuItem,
            this.invertierToolStripMenuItem,
            this.toolStripMenuItem18,
            this.rGBCMYExtractionToolStripMenuItem,
            this.colorDifferenceToolStripMenuItem,
            this.colorDifference2ToolStripMenuItem,
            this.colorSelectionlToolStripMenuItem,
            this.ahsbColorToolStripMenuItem,
            this.colorBalanceToolStripMenuItem,
            this.channelMixerToolStripMenuItem,
            this.channelsMinMaxToolStripMenuItem,
            this.rotateChannelsToolStripMenuItem,
            this.sortChannelsAscendingToolStripMenuItem,
            this.sortChannelsDescendingToolStripMenuItem,
            this.toolStripMenuItem19,
            this.multiplesOfWhiteToolStripMenuItem,
            this.normalizeToolStripMenuItem,
            this.farbenVerbessernToolStripMenuItem,
            this.whitePointToolStripMenuItem,
            this.luminanzToolStripMenuItem1,
            this.eigeneLuminanzToolStripMenuItem,
            this.saturationToolStripMenuItem,
            this.brightnessToolStripMenuItem,
            this.gammaToolStripMenuItem1,
            this.contrastToolStripMenuItem1,
            this.contrastStretchErweiterungToolStripMenuItem,
            this.rundenToolStripMenuItem1,
            this.rundenToolStripMenuItem2,
            this.korrekturToolStripMenuItem});
            this.farbeToolStripMenuItem.Name = "farbeToolStripMenuItem";
            this.farbeToolStripMenuItem.Text = "Farbe";
            // 
            // grauToolStripMenuItem
            // 
            this.grauToolStripMenuItem.Name = "grauToolStripMenuItem";
            this.grauToolStripMenuItem.Text = "Grau";
            // 
            // experimentalToolStripMenuItem
            // 
            this.experimentalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.experimental1ToolStripMenuItem,
            this.experimental2ToolStripMenuItem,
            this.experimental3ToolStripMenuItem,
            this.experimental4ToolStripMenuItem,
            this.experimental5ToolStripMenuItem,
            this.experimentalThickeningToolStripMenuItem,
            this.experimentalThinningToolStripMenuItem,
            this.experimentalSkeletonizeToolStripMenuItem1,
            this.toolStripMenuItem22,
            this.customToolStripMenuItem});
            this.experimentalToolStripMenuItem.Name = "experimentalToolStripMenuItem";
            this.experimentalToolStripMenuItem.Text = "Experimental";
            // 
            // customToolStripMenuItem
            // 
            this.customToolStripMenuItem.Name = "customToolStripMenuItem";
            this.customToolStripMenuItem.Text = "Custom";
            // 
            // convolutionToolStripMenuItem
            // 
            this.convolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anpassbareKonvolutionToolStripMenuItem,
            this.lambdaKonvolutionToolStripMenuItem,
            this.toolStripMenuItem30,
            this.convolutionToolStripMenuItem1});
            this.convolutionToolStripMenuItem.Name = "convolutionToolStripMenuItem";
            this.convolutionToolStripMenuItem.Text = "Convolution";
            // 
            // sepiaToolStripMenuItem
            // 
            this.sepiaToolStripMenuItem.Name = "sepiaToolStripMenuItem";
            this.sepiaToolStripMenuItem.Text = "Sepia";
            // 
            // miscToolStripMenuItem
            // 
            this.miscToolStripMenuItem.Name = "miscToolStripMenuItem";
            this.miscToolStripMenuItem.Text = "Misc";
            // 
            // schärfenToolStripMenuItem
            // 
            this.schärfenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gaussianUnsharpToolStripMenuItem,
            this.gaussianUnsharpSubToolStripMenuItem,
            this.unsharpMaskToolStripMenuItem});
            this.schärfenToolStripMenuItem.Name = "schärfenToolStripMenuItem";
            this.schärfenToolStripMenuItem.Text = "Schärfen";
            // 
            // segmentationToolStripMenuItem
            // 
            this.segmentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.segmentation2ToolStripMenuItem,
            this.fastSegmentationToolStripMenuItem,
            this.basisFarbSegmentierungToolStripMenuItem,
            this.basisFarbSegmentierung2ToolStripMenuItem,
            this.basisFarbSegmentierung3ToolStripMenuItem,
            this.basisFarbSegmentierung4ToolStripMenuItem,
            this.ownMeanShiftToolStripMenuItem,
            this.watershedSegmentationToolStripMenuItem});
            this.segmentationToolStripMenuItem.Name = "segmentationToolStripMenuItem";
            this.segmentationToolStripMenuItem.Text = "Segmentation";
            // 
            // gammaToolStripMenuItem1
            // 
            this.gammaToolStripMenuItem1.Name = "gammaToolStripMenuItem1";
            this.gammaToolStripMenuItem1.Text = "Gamma";
            // 
            // contrastToolStripMenuItem1
            // 
            this.contrastToolStripMenuItem1.Name = "contrastToolStripMenuItem1";
            this.contrastToolStripMenuItem1.Text = "Contrast";
            // 
            // gaussianUnsharpToolStripMenuItem
            // 
            this.gaussianUnsharpToolStripMenuItem.Name = "gaussianUnsharpToolStripMenuItem";
            this.gaussianUnsharpToolStripMenuItem.Text = "Gaussian Unsharp";
            // 
            // laplaceToolStripMenuItem
            // 
            this.laplaceToolStripMenuItem.Name = "laplaceToolStripMenuItem";
            this.laplaceToolStripMenuItem.Text = "Laplace";
            // 
            // schnellToolStripMenuItem
            // 
            this.schnellToolStripMenuItem.Name = "schnellToolStripMenuItem";
            this.schnellToolStripMenuItem.Text = "Schnell";
            // 
            // konvolutionToolStripMenuItem
            // 
            this.konvolutionToolStripMenuItem.Name = "konvolutionToolStripMenuItem";
            this.konvolutionToolStripMenuItem.Text = "Konvolution";
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Text = "Horizontal";
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Text = "Vertical";
            // 
            // homogenToolStripMenuItem
            // 
            this.homogenToolStripMenuItem.Name = "homogenToolStripMenuItem";
            this.homogenToolStripMenuItem.Text = "Homogen";
            // 
            // differenzToolStripMenuItem
            // 
            this.differenzToolStripMenuItem.Name = "differenzToolStripMenuItem";
            this.differenzToolStripMenuItem.Text = "Differenz";
            // 
            // emphasizeToolStripMenuItem
            // 
            this.emphasizeToolStripMenuItem.Name = "emphasizeToolStripMenuItem";
            this.emphasizeToolStripMenuItem.Text = "Emphasize";
            // 
            // multipleSourcesToolStripMenuItem
            // 
            this.multipleSourcesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oRToolStripMenuItem,
            this.aNDToolStripMenuItem,
            this.nORToolStripMenuItem,
            this.nANDToolStripMenuItem,
            this.additionToolStripMenuItem,
            this.subtractionToolStripMenuItem,
            this.toolStripMenuItem26,
            this.andToolStripMenuItem1,
            this.nandToolStripMenuItem1,
            this.xorToolStripMenuItem,
            this.orToolStripMenuItem1,
            this.divideToolStripMenuItem,
            this.multiplicateToolStripMenuItem,
            this.xNorToolStripMenuItem,
            this.averageToolStripMenuItem,
            this.addToolStripMenuItem,
            this.subToolStripMenuItem,
            this.moduloToolStripMenuItem,
            this.toolStripMenuItem27,
            this.sameColorValuesToolStripMenuItem});
            this.multipleSourcesToolStripMenuItem.Name = "multipleSourcesToolStripMenuItem";
            this.multipleSourcesToolStripMenuItem.Text = "Multiple Sources";
            // 
            // oRToolStripMenuItem
            // 
            this.oRToolStripMenuItem.Name = "oRToolStripMenuItem";
            this.oRToolStripMenuItem.Text = "OR";
            // 
            // aNDToolStripMenuItem
            // 
            this.aNDToolStripMenuItem.Name = "aNDToolStripMenuItem";
            this.aNDToolStripMenuItem.Text = "AND";
            // 
            // nORToolStripMenuItem
            // 
            this.nORToolStripMenuItem.Name = "nORToolStripMenuItem";
            this.nORToolStripMenuItem.Text = "NOR";
            // 
            // contrastStretchErweiterungToolStripMenuItem
            // 
            this.contrastStretchErweiterungToolStripMenuItem.Name = "contrastStretchErweiterungToolStripMenuItem";
            this.contrastStretchErweiterungToolStripMenuItem.Text = "Contrast Stretch Erweiterung";
            // 
            // nANDToolStripMenuItem
            // 
            this.nANDToolStripMenuItem.Name = "nANDToolStripMenuItem";
            this.nANDToolStripMenuItem.Text = "NAND";
            // 
            // ownMeanShiftToolStripMenuItem
            // 
            this.ownMeanShiftToolStripMenuItem.Name = "ownMeanShiftToolStripMenuItem";
            this.ownMeanShiftToolStripMenuItem.Text = "Own Mean Shift";
            // 
            // basisFarbSegmentierungToolStripMenuItem
            // 
            this.basisFarbSegmentierungToolStripMenuItem.Name = "basisFarbSegmentierungToolStripMenuItem";
            this.basisFarbSegmentierungToolStripMenuItem.Text = "Basis Farb Segmentierung";
            // 
            // binaryDilationToolStripMenuItem
            // 
            this.binaryDilationToolStripMenuItem.Name = "binaryDilationToolStripMenuItem";
            this.binaryDilationToolStripMenuItem.Text = "Binary Dilation";
            // 
            // grauDilationToolStripMenuItem
            // 
            this.grauDilationToolStripMenuItem.Name = "grauDilationToolStripMenuItem";
            this.grauDilationToolStripMenuItem.Text = "Grau Dilation";
            // 
            // adaptiverThresholdMedianToolStripMenuItem
            // 
            this.adaptiverThresholdMedianToolStripMenuItem.Name = "adaptiverThresholdMedianToolStripMenuItem";
            this.adaptiverThresholdMedianToolStripMenuItem.Text = "Adaptiver Threshold Median";
            // 
            // additionToolStripMenuItem
            // 
            this.additionToolStripMenuItem.Name = "additionToolStripMenuItem";
            this.additionToolStripMenuItem.Text = "Addition";
            // 
            // subtractionToolStripMenuItem
            // 
            this.subtractionToolStripMenuItem.Name = "subtractionToolStripMenuItem";
            this.subtractionToolStripMenuItem.Text = "Subtraction";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.lokalToolStripMenuItem_Click);
            // 
            // invertierToolStripMenuItem
            // 
            this.invertierToolStripMenuItem.Name = "invertierToolStripMenuItem";
            this.invertierToolStripMenuItem.Text = "Invertier";
            // 
            // reloadToolStripMenuItem
            // 
            this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
            this.reloadToolStripMenuItem.Text = "Reload";
            this.reloadToolStripMenuItem.Click += new System.EventHandler(this.reloadImageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // durchschnittToolStripMenuItem
            // 
            this.durchschnittToolStripMenuItem.Name = "durchschnittToolStripMenuItem";
            this.durchschnittToolStripMenuItem.Text = "Durchschnitt";
            // 
            // störungenEntfernenToolStripMenuItem
            // 
            this.störungenEntfernenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.medianToolStripMenuItem,
            this.medianToolStripMenuItem1,
            this.meanToolStripMenuItem,
            this.durchschnittToolStripMenuItem,
            this.konservativGlättenToolStripMenuItem,
            this.crimminsToolStripMenuItem,
            this.sigmaToolStripMenuItem,
            this.lonelyPixelsToolStripMenuItem,
            this.lonelyHolesToolStripMenuItem,
            this.dejitterToolStripMenuItem,
            this.deinterlaceToolStripMenuItem});
            this.störungenEntfernenToolStripMenuItem.Name = "störungenEntfernenToolStripMenuItem";
            this.störungenEntfernenToolStripMenuItem.Text = "Störungen Entfernen";
            // 
            // basisFarbSegmentierung2ToolStripMenuItem
            // 
            this.basisFarbSegmentierung2ToolStripMenuItem.Name = "basisFarbSegmentierung2ToolStripMenuItem";
            this.basisFarbSegmentierung2ToolStripMenuItem.Text = "Basis Farb Segmentierung2";
            // 
            // fischaugeToolStripMenuItem
            // 
            this.fischaugeToolStripMenuItem.Name = "fischaugeToolStripMenuItem";
            this.fischaugeToolStripMenuItem.Text = "Fischauge";
            // 
            // spiegelnToolStripMenuItem
            // 
            this.spiegelnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horizontalToolStripMenuItem1,
            this.verticalToolStripMenuItem1,
            this.punktToolStripMenuItem});
            this.spiegelnToolStripMenuItem.Name = "spiegelnToolStripMenuItem";
            this.spiegelnToolStripMenuItem.Text = "Spiegeln";
            // 
            // horizontalToolStripMenuItem1
            // 
            this.horizontalToolStripMenuItem1.Name = "horizontalToolStripMenuItem1";
            this.horizontalToolStripMenuItem1.Text = "Horizontal";
            // 
            // verticalToolStripMenuItem1
            // 
            this.verticalToolStripMenuItem1.Name = "verticalToolStripMenuItem1";
            this.verticalToolStripMenuItem1.Text = "Vertical";
            // 
            // punktToolStripMenuItem
            // 
            this.punktToolStripMenuItem.Name = "punktToolStripMenuItem";
            this.punktToolStripMenuItem.Text = "Punkt";
            // 
            // drehenToolStripMenuItem
            // 
            this.drehenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.degree90ToolStripMenuItem,
            this.degree180ToolStripMenuItem1,
            this.degree270ToolStripMenuItem2});
            this.drehenToolStripMenuItem.Name = "drehenToolStripMenuItem";
            this.drehenToolStripMenuItem.Text = "Drehen";
            // 
            // degree90ToolStripMenuItem
            // 
            this.degree90ToolStripMenuItem.Name = "degree90ToolStripMenuItem";
            this.degree90ToolStripMenuItem.Text = "90°";
            // 
            // degree180ToolStripMenuItem1
            // 
            this.degree180ToolStripMenuItem1.Name = "degree180ToolStripMenuItem1";
            this.degree180ToolStripMenuItem1.Text = "180°";
            // 
            // degree270ToolStripMenuItem2
            // 
            this.degree270ToolStripMenuItem2.Name = "degree270ToolStripMenuItem2";
            this.degree270ToolStripMenuItem2.Text = "270°";
            // 
            // brightnessToolStripMenuItem
            // 
            this.brightnessToolStripMenuItem.Name = "brightnessToolStripMenuItem";
            this.brightnessToolStripMenuItem.Text = "Brightness";
            // 
            // rGBCMYExtractionToolStripMenuItem
            // 
            this.rGBCMYExtractionToolStripMenuItem.Name = "rGBCMYExtractionToolStripMenuItem";
            this.rGBCMYExtractionToolStripMenuItem.Text = "RGB/CMY extraction";
            // 
            // rangFilterToolStripMenuItem
            // 
            this.rangFilterToolStripMenuItem.Name = "rangFilterToolStripMenuItem";
            this.rangFilterToolStripMenuItem.Text = "Rang Filter";
            // 
            // colorDifference2ToolStripMenuItem
            // 
            this.colorDifference2ToolStripMenuItem.Name = "colorDifference2ToolStripMenuItem";
            this.colorDifference2ToolStripMenuItem.Text = "Color Difference2";
            // 
            // textureToolStripMenuItem
            // 
            this.textureToolStripMenuItem.Name = "textureToolStripMenuItem";
            this.textureToolStripMenuItem.Text = "Texture";
            // 
            // histogrammToolStripMenuItem
            // 
            this.histogrammToolStripMenuItem.Name = "histogrammToolStripMenuItem";
            this.histogrammToolStripMenuItem.Text = "Histogramm";
            this.histogrammToolStripMenuItem.Click += new System.EventHandler(Form1.histogramToolStripMenuItem_Click);
            // 
            // histogrammToolStripMenuItem1
            // 
            this.histogrammToolStripMenuItem1.Name = "histogrammToolStripMenuItem1";
            this.histogrammToolStripMenuItem1.Text = "Histogramm";
            // 
            // createHistogramToolStripMenuItem
            // 
            this.createHistogramToolStripMenuItem.Name = "createHistogramToolStripMenuItem";
            this.createHistogramToolStripMenuItem.Text = "Create Histogram";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // originalSizeToolStripMenuItem
            // 
            this.originalSizeToolStripMenuItem.Name = "originalSizeToolStripMenuItem";
            this.originalSizeToolStripMenuItem.Text = "Original Size";
            this.originalSizeToolStripMenuItem.Click += new System.EventHandler(Form1.originalSizeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // sigmaToolStripMenuItem
            // 
            this.sigmaToolStripMenuItem.Name = "sigmaToolStripMenuItem";
            this.sigmaToolStripMenuItem.Text = "Sigma";
            // 
            // colorSelectionlToolStripMenuItem
            // 
            this.colorSelectionlToolStripMenuItem.Name = "colorSelectionlToolStripMenuItem";
            this.colorSelectionlToolStripMenuItem.Text = "Color Selectionl";
            // 
            // verpixelnToolStripMenuItem
            // 
            this.verpixelnToolStripMenuItem.Name = "verpixelnToolStripMenuItem";
            this.verpixelnToolStripMenuItem.Text = "Verpixeln";
            // 
            // gefüllteKreiseToolStripMenuItem
            // 
            this.gefüllteKreiseToolStripMenuItem.Name = "gefüllteKreiseToolStripMenuItem";
            this.gefüllteKreiseToolStripMenuItem.Text = "Gefüllte Kreise";
            // 
            // basisFarbSegmentierung3ToolStripMenuItem
            // 
            this.basisFarbSegmentierung3ToolStripMenuItem.Name = "basisFarbSegmentierung3ToolStripMenuItem";
            this.basisFarbSegmentierung3ToolStripMenuItem.Text = "Basis Farb Segmentierung3";
            // 
            // rundenToolStripMenuItem1
            // 
            this.rundenToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.round5ToolStripMenuItem1,
            this.round10ToolStripMenuItem1,
            this.round20ToolStripMenuItem1,
            this.round50ToolStripMenuItem1,
            this.round100ToolStripMenuItem1});
            this.rundenToolStripMenuItem1.Name = "rundenToolStripMenuItem1";
            this.rundenToolStripMenuItem1.Text = "Runden";
            // 
            // rundenToolStripMenuItem2
            // 
            this.rundenToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.round150ToolStripMenuItem,
            this.round200ToolStripMenuItem});
            this.rundenToolStripMenuItem2.Name = "rundenToolStripMenuItem2";
            this.rundenToolStripMenuItem2.Text = "Runden";
            // 
            // round5ToolStripMenuItem1
            // 
            this.round5ToolStripMenuItem1.Name = "round5ToolStripMenuItem1";
            this.round5ToolStripMenuItem1.Text = "Round5";
            // 
            // round10ToolStripMenuItem1
            // 
            this.round10ToolStripMenuItem1.Name = "round10ToolStripMenuItem1";
            this.round10ToolStripMenuItem1.Text = "Round10";
            // 
            // round20ToolStripMenuItem1
            // 
            this.round20ToolStripMenuItem1.Name = "round20ToolStripMenuItem1";
            this.round20ToolStripMenuItem1.Text = "Round20";
            // 
            // round50ToolStripMenuItem1
            // 
            this.round50ToolStripMenuItem1.Name = "round50ToolStripMenuItem1";
            this.round50ToolStripMenuItem1.Text = "Round50";
            // 
            // round100ToolStripMenuItem1
            // 
            this.round100ToolStripMenuItem1.Name = "round100ToolStripMenuItem1";
            this.round100ToolStripMenuItem1.Text = "Round100";
            // 
            // weightingToolStripMenuItem
            // 
            this.weightingToolStripMenuItem.Name = "weightingToolStripMenuItem";
            this.weightingToolStripMenuItem.Text = "Weighting";
            // 
            // fensterToolStripMenuItem
            // 
            this.fensterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuesFensterToolStripMenuItem,
            this.newWindowopenCopyToolStripMenuItem,
            this.newWindowlastLoadedToolStripMenuItem,
            this.toolStripMenuItem8,
            this.geöffneteFensterToolStripMenuItem,
            this.openedWindowsToolStripMenuItem,
            this.toolStripMenuItem16,
            this.cascadeToolStripMenuItem,
            this.iconsToolStripMenuItem,
            this.tileHorizontalToolStripMenuItem,
            this.tileVerticalToolStripMenuItem,
            this.toolStripMenuItem20,
            this.minimizeAllToolStripMenuItem,
            this.maximizeAllToolStripMenuItem,
            this.normalSizeToolStripMenuItem,
            this.toolStripMenuItem29,
            this.sameSizeToolStripMenuItem,
            this.sameWidthToolStripMenuItem,
            this.sameHeightToolStripMenuItem,
            this.toolStripMenuItem9,
            this.closeAllChildsToolStripMenuItem,
            this.closeAllChildsButActiveToolStripMenuItem,
            this.childsToolStripMenuItem});
            this.fensterToolStripMenuItem.Name = "fensterToolStripMenuItem";
            this.fensterToolStripMenuItem.Text = "Fenster";
            // 
            // makrosToolStripMenuItem
            // 
            this.makrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makroToolStripMenuItem});
            this.makrosToolStripMenuItem.Name = "makrosToolStripMenuItem";
            this.makrosToolStripMenuItem.Text = "Makros";
            // 
            // brightnessGradientLeftRightToolStripMenuItem
            // 
            this.brightnessGradientLeftRightToolStripMenuItem.Name = "brightnessGradientLeftRightToolStripMenuItem";
            this.brightnessGradientLeftRightToolStripMenuItem.Text = "Brightness Gradient Left Right";
            this.brightnessGradientLeftRightToolStripMenuItem.Click += new System.EventHandler(this.brightnessGradientLeftRightToolStripMenuItem_Click);
            // 
            // luminanzToolStripMenuItem
            // 
            this.luminanzToolStripMenuItem.Name = "luminanzToolStripMenuItem";
            this.luminanzToolStripMenuItem.Text = "Luminanz";
            // 
            // helligkeitsVerlaufToolStripMenuItem
            // 
            this.helligkeitsVerlaufToolStripMenuItem.Name = "helligkeitsVerlaufToolStripMenuItem";
            this.helligkeitsVerlaufToolStripMenuItem.Text = "Helligkeits Verlauf";
            // 
            // sättigungsVerlaufToolStripMenuItem
            // 
            this.sättigungsVerlaufToolStripMenuItem.Name = "sättigungsVerlaufToolStripMenuItem";
            this.sättigungsVerlaufToolStripMenuItem.Text = "Sättigungs Verlauf";
            // 
            // hueVedrlaufToolStripMenuItem
            // 
            this.hueVedrlaufToolStripMenuItem.Name = "hueVedrlaufToolStripMenuItem";
            this.hueVedrlaufToolStripMenuItem.Text = "Hue Vedrlauf";
            // 
            // farbVerlaufToolStripMenuItem1
            // 
            this.farbVerlaufToolStripMenuItem1.Name = "farbVerlaufToolStripMenuItem1";
            this.farbVerlaufToolStripMenuItem1.Text = "Farb Verlauf";
            // 
            // helligkeitsprofilLinksrechtsToolStripMenuItem
            // 
            this.helligkeitsprofilLinksrechtsToolStripMenuItem.Name = "helligkeitsprofilLinksrechtsToolStripMenuItem";
            this.helligkeitsprofilLinksrechtsToolStripMenuItem.Text = "Helligkeitsprofil Linksrechts";
            // 
            // luminanceProfileToolStripMenuItem
            // 
            this.luminanceProfileToolStripMenuItem.Name = "luminanceProfileToolStripMenuItem";
            this.luminanceProfileToolStripMenuItem.Text = "Luminance Profile";
            this.luminanceProfileToolStripMenuItem.Click += new System.EventHandler(this.luminanceProfileToolStripMenuItem_Click);
            // 
            // sättigungsprofilToolStripMenuItem
            // 
            this.sättigungsprofilToolStripMenuItem.Name = "sättigungsprofilToolStripMenuItem";
            this.sättigungsprofilToolStripMenuItem.Text = "Sättigungsprofil";
            // 
            // hueProfilToolStripMenuItem
            // 
            this.hueProfilToolStripMenuItem.Name = "hueProfilToolStripMenuItem";
            this.hueProfilToolStripMenuItem.Text = "Hue Profil";
            // 
            // farbprofilToolStripMenuItem
            // 
            this.farbprofilToolStripMenuItem.Name = "farbprofilToolStripMenuItem";
            this.farbprofilToolStripMenuItem.Text = "Farbprofil";
            // 
            // hueKreuzToolStripMenuItem
            // 
            this.hueKreuzToolStripMenuItem.Name = "hueKreuzToolStripMenuItem";
            this.hueKreuzToolStripMenuItem.Text = "Hue Kreuz";
            this.hueKreuzToolStripMenuItem.Click += new System.EventHandler(this.hueKreuzToolStripMenuItem_Click);
            // 
            // farbKreuzToolStripMenuItem
            // 
            this.farbKreuzToolStripMenuItem.Name = "farbKreuzToolStripMenuItem";
            this.farbKreuzToolStripMenuItem.Text = "Farb Kreuz";
            // 
            // segmentation2ToolStripMenuItem
            // 
            this.segmentation2ToolStripMenuItem.Name = "segmentation2ToolStripMenuItem";
            this.segmentation2ToolStripMenuItem.Text = "Segmentation2";
            // 
            // bearbeitenToolStripMenuItem
            // 
            this.bearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zuschneidenToolStripMenuItem,
            this.toolStripMenuItem34,
            this.redoLastCommandToolStripMenuItem,
            this.commandListToolStripMenuItem,
            this.reexecutePreviousFilterToolStripMenuItem,
            this.toolStripMenuItem2,
            this.doubleSizeToolStripMenuItem,
            this.halfSizeToolStripMenuItem,
            this.size4TimesToolStripMenuItem,
            this.quarterSizeToolStripMenuItem,
            this.größeToolStripMenuItem1,
            this.größeToolStripMenuItem2,
            this.originalSizeToolStripMenuItem,
            this.toolStripMenuItem3,
            this.rotateToolStripMenuItem,
            this.drehenToolStripMenuItem,
            this.spiegelnToolStripMenuItem,
            this.toolStripMenuItem31,
            this.imageLayoutToolStripMenuItem,
            this.interpolationModeToolStripMenuItem});
            this.bearbeitenToolStripMenuItem.Name = "bearbeitenToolStripMenuItem";
            this.bearbeitenToolStripMenuItem.Text = "Bearbeiten";
            // 
            // doubleSizeToolStripMenuItem
            // 
            this.doubleSizeToolStripMenuItem.Name = "doubleSizeToolStripMenuItem";
            this.doubleSizeToolStripMenuItem.Text = "Double Size";
            this.doubleSizeToolStripMenuItem.Click += new System.EventHandler(this.doubleSwizeToolStripMenuItem_Click);
            // 
            // halfSizeToolStripMenuItem
            // 
            this.halfSizeToolStripMenuItem.Name = "halfSizeToolStripMenuItem";
            this.halfSizeToolStripMenuItem.Text = "Half Size";
            this.halfSizeToolStripMenuItem.Click += new System.EventHandler(this.halfSizeToolStripMenuItem_Click);
            // 
            // rotateChannelsToolStripMenuItem
            // 
            this.rotateChannelsToolStripMenuItem.Name = "rotateChannelsToolStripMenuItem";
            this.rotateChannelsToolStripMenuItem.Text = "Rotate Channels";
            // 
            // multiplesOfWhiteToolStripMenuItem
            // 
            this.multiplesOfWhiteToolStripMenuItem.Name = "multiplesOfWhiteToolStripMenuItem";
            this.multiplesOfWhiteToolStripMenuItem.Text = "Multiples Of White";
            // 
            // zuschneidenToolStripMenuItem
            // 
            this.zuschneidenToolStripMenuItem.Name = "zuschneidenToolStripMenuItem";
            this.zuschneidenToolStripMenuItem.Text = "Zuschneiden";
            this.zuschneidenToolStripMenuItem.Click += new System.EventHandler(this.zuschneidenToolStripMenuItem_Click);
            // 
            // medianToolStripMenuItem
            // 
            this.medianToolStripMenuItem.Name = "medianToolStripMenuItem";
            this.medianToolStripMenuItem.Text = "Median";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // fastSegmentationToolStripMenuItem
            // 
            this.fastSegmentationToolStripMenuItem.Name = "fastSegmentationToolStripMenuItem";
            this.fastSegmentationToolStripMenuItem.Text = "Fast Segmentation";
            // 
            // ditherToolStripMenuItem
            // 
            this.ditherToolStripMenuItem.Name = "ditherToolStripMenuItem";
            this.ditherToolStripMenuItem.Text = "Dither";
            // 
            // kantenFindenToolStripMenuItem
            // 
            this.kantenFindenToolStripMenuItem.Name = "kantenFindenToolStripMenuItem";
            this.kantenFindenToolStripMenuItem.Text = "Kanten Finden";
            // 
            // luminanzToolStripMenuItem1
            // 
            this.luminanzToolStripMenuItem1.Name = "luminanzToolStripMenuItem1";
            this.luminanzToolStripMenuItem1.Text = "Luminanz";
            // 
            // eigeneLuminanzToolStripMenuItem
            // 
            this.eigeneLuminanzToolStripMenuItem.Name = "eigeneLuminanzToolStripMenuItem";
            this.eigeneLuminanzToolStripMenuItem.Text = "Eigene Luminanz";
            // 
            // openCodedToolStripMenuItem
            // 
            this.openCodedToolStripMenuItem.Name = "openCodedToolStripMenuItem";
            this.openCodedToolStripMenuItem.Text = "Open coded...";
            this.openCodedToolStripMenuItem.Click += new System.EventHandler(this.openCodedToolStripMenuItem_Click);
            // 
            // batchcoderToolStripMenuItem
            // 
            this.batchcoderToolStripMenuItem.Name = "batchcoderToolStripMenuItem";
            this.batchcoderToolStripMenuItem.Text = "Batchcoder";
            this.batchcoderToolStripMenuItem.Click += new System.EventHandler(this.batchcoderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // sortChannelsAscendingToolStripMenuItem
            // 
            this.sortChannelsAscendingToolStripMenuItem.Name = "sortChannelsAscendingToolStripMenuItem";
            this.sortChannelsAscendingToolStripMenuItem.Text = "Sort Channels Ascending";
            // 
            // noiseToolStripMenuItem
            // 
            this.noiseToolStripMenuItem.Name = "noiseToolStripMenuItem";
            this.noiseToolStripMenuItem.Text = "Noise";
            // 
            // size4TimesToolStripMenuItem
            // 
            this.size4TimesToolStripMenuItem.Name = "size4TimesToolStripMenuItem";
            this.size4TimesToolStripMenuItem.Text = "Size 4 times";
            // 
            // quarterSizeToolStripMenuItem
            // 
            this.quarterSizeToolStripMenuItem.Name = "quarterSizeToolStripMenuItem";
            this.quarterSizeToolStripMenuItem.Text = "Quarter Size";
            this.quarterSizeToolStripMenuItem.Click += new System.EventHandler(this.quarterSizeToolStripMenuItem_Click);
            // 
            // größeToolStripMenuItem1
            // 
            this.größeToolStripMenuItem1.Name = "größeToolStripMenuItem1";
            this.größeToolStripMenuItem1.Text = "Größe 1/8";
            this.größeToolStripMenuItem1.Click += new System.EventHandler(this.größeToolStripMenuItem1_Click);
            // 
            // größeToolStripMenuItem2
            // 
            this.größeToolStripMenuItem2.Name = "größeToolStripMenuItem2";
            this.größeToolStripMenuItem2.Text = "Größe 1/16";
            this.größeToolStripMenuItem2.Click += new System.EventHandler(this.größeToolStripMenuItem2_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultFileDialogToolStripMenuItem,
            this.automaticToolStripMenuItem,
            this.openNewWindowAfterActionToolStripMenuItem,
            this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem,
            this.tileVerticalAfterActionStripMenuItem,
            this.toolStripMenuItem12,
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem1});
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            // 
            // defaultFileDialogToolStripMenuItem
            // 
            this.defaultFileDialogToolStripMenuItem.Name = "defaultFileDialogToolStripMenuItem";
            this.defaultFileDialogToolStripMenuItem.Text = "Default File Dialog";
            this.defaultFileDialogToolStripMenuItem.Click += new System.EventHandler(this.defaultFileDialogToolStripMenuItem_Click);
            // 
            // backgroundEstimationToolStripMenuItem
            // 
            this.backgroundEstimationToolStripMenuItem.Name = "backgroundEstimationToolStripMenuItem";
            this.backgroundEstimationToolStripMenuItem.Text = "Background Estimation";
            // 
            // backgroundEstimationByEdgesStripMenuItem
            // 
            this.backgroundEstimationByEdgesStripMenuItem.Name = "backgroundEstimationByEdgesStripMenuItem";
            this.backgroundEstimationByEdgesStripMenuItem.Text = "Background estimation by edges";
            // 
            // linienToolStripMenuItem
            // 
            this.linienToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vertikaleLinienToolStripMenuItem,
            this.horizontaleLinienToolStripMenuItem,
            this.gradLinienToolStripMenuItem,
            this.linesExperimentalToolStripMenuItem});
            this.linienToolStripMenuItem.Name = "linienToolStripMenuItem";
            this.linienToolStripMenuItem.Text = "Linien";
            // 
            // vertikaleLinienToolStripMenuItem
            // 
            this.vertikaleLinienToolStripMenuItem.Name = "vertikaleLinienToolStripMenuItem";
            this.vertikaleLinienToolStripMenuItem.Text = "Vertikale Linien";
            // 
            // horizontaleLinienToolStripMenuItem
            // 
            this.horizontaleLinienToolStripMenuItem.Name = "horizontaleLinienToolStripMenuItem";
            this.horizontaleLinienToolStripMenuItem.Text = "Horizontale Linien";
            // 
            // gradLinienToolStripMenuItem
            // 
            this.gradLinienToolStripMenuItem.Name = "gradLinienToolStripMenuItem";
            this.gradLinienToolStripMenuItem.Text = "Grad Linien";
            // 
            // hautToolStripMenuItem
            // 
            this.hautToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hautfilter1ToolStripMenuItem,
            this.hautfilter1ToolStripMenuItem1,
            this.hautfilter2ToolStripMenuItem,
            this.hautfilter3ToolStripMenuItem,
            this.hautfilter4ToolStripMenuItem,
            this.hautfilter5ToolStripMenuItem,
            this.hautfilter6ToolStripMenuItem,
            this.complexSkinDetectionToolStripMenuItem});
            this.hautToolStripMenuItem.Name = "hautToolStripMenuItem";
            this.hautToolStripMenuItem.Text = "Haut";
            // 
            // hautfilter1ToolStripMenuItem
            // 
            this.hautfilter1ToolStripMenuItem.Name = "hautfilter1ToolStripMenuItem";
            this.hautfilter1ToolStripMenuItem.Text = "Hautfilter1";
            // 
            // hautfilter1ToolStripMenuItem1
            // 
            this.hautfilter1ToolStripMenuItem1.Name = "hautfilter1ToolStripMenuItem1";
            this.hautfilter1ToolStripMenuItem1.Text = "Hautfilter 1.1";
            // 
            // hautfilter2ToolStripMenuItem
            // 
            this.hautfilter2ToolStripMenuItem.Name = "hautfilter2ToolStripMenuItem";
            this.hautfilter2ToolStripMenuItem.Text = "Hautfilter2";
            // 
            // hautfilter3ToolStripMenuItem
            // 
            this.hautfilter3ToolStripMenuItem.Name = "hautfilter3ToolStripMenuItem";
            this.hautfilter3ToolStripMenuItem.Text = "Hautfilter3";
            // 
            // hautfilter4ToolStripMenuItem
            // 
            this.hautfilter4ToolStripMenuItem.Name = "hautfilter4ToolStripMenuItem";
            this.hautfilter4ToolStripMenuItem.Text = "Hautfilter4";
            // 
            // hautfilter5ToolStripMenuItem
            // 
            this.hautfilter5ToolStripMenuItem.Name = "hautfilter5ToolStripMenuItem";
            this.hautfilter5ToolStripMenuItem.Text = "Hautfilter5";
            // 
            // linesExperimentalToolStripMenuItem
            // 
            this.linesExperimentalToolStripMenuItem.Name = "linesExperimentalToolStripMenuItem";
            this.linesExperimentalToolStripMenuItem.Text = "Lines Experimental";
            // 
            // lonelyPixelsToolStripMenuItem
            // 
            this.lonelyPixelsToolStripMenuItem.Name = "lonelyPixelsToolStripMenuItem";
            this.lonelyPixelsToolStripMenuItem.Text = "Lonely Pixels";
            // 
            // lonelyHolesToolStripMenuItem
            // 
            this.lonelyHolesToolStripMenuItem.Name = "lonelyHolesToolStripMenuItem";
            this.lonelyHolesToolStripMenuItem.Text = "Lonely Holes";
            // 
            // differenz2ToolStripMenuItem
            // 
            this.differenz2ToolStripMenuItem.Name = "differenz2ToolStripMenuItem";
            this.differenz2ToolStripMenuItem.Text = "Differenz2";
            // 
            // hautfilter6ToolStripMenuItem
            // 
            this.hautfilter6ToolStripMenuItem.Name = "hautfilter6ToolStripMenuItem";
            this.hautfilter6ToolStripMenuItem.Text = "Hautfilter6";
            // 
            // gaussianOfLaplacianKantenToolStripMenuItem
            // 
            this.gaussianOfLaplacianKantenToolStripMenuItem.Name = "gaussianOfLaplacianKantenToolStripMenuItem";
            this.gaussianOfLaplacianKantenToolStripMenuItem.Text = "Gaussian Of Laplacian Kanten";
            // 
            // basisFarbSegmentierung4ToolStripMenuItem
            // 
            this.basisFarbSegmentierung4ToolStripMenuItem.Name = "basisFarbSegmentierung4ToolStripMenuItem";
            this.basisFarbSegmentierung4ToolStripMenuItem.Text = "Basis Farb Segmentierung4";
            // 
            // ahsbColorToolStripMenuItem
            // 
            this.ahsbColorToolStripMenuItem.Name = "ahsbColorToolStripMenuItem";
            this.ahsbColorToolStripMenuItem.Text = "AHSB color";
            // 
            // watershedSegmentationToolStripMenuItem
            // 
            this.watershedSegmentationToolStripMenuItem.Name = "watershedSegmentationToolStripMenuItem";
            this.watershedSegmentationToolStripMenuItem.Text = "Watershed Segmentation";
            // 
            // colorBalanceToolStripMenuItem
            // 
            this.colorBalanceToolStripMenuItem.Name = "colorBalanceToolStripMenuItem";
            this.colorBalanceToolStripMenuItem.Text = "Color Balance";
            // 
            // dilationToolStripMenuItem
            // 
            this.dilationToolStripMenuItem.Name = "dilationToolStripMenuItem";
            this.dilationToolStripMenuItem.Text = "Dilation";
            // 
            // cbTest2
            // 
            this.cbTest2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest2.Location = new System.Drawing.Point(255, 680);
            this.cbTest2.Name = "cbTest2";
            this.cbTest2.Size = new System.Drawing.Size(75, 23);
            this.cbTest2.TabIndex = 4;
            this.cbTest2.Text = "Test2";
            this.cbTest2.UseVisualStyleBackColor = true;
            this.cbTest2.Click += new System.EventHandler(this.cbTest2_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1,
            this.toolStripButton1,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomReset,
            this.toolStripButtonSelectRectangle,
            this.toolStripButtonColorPicker,
            this.toolStripButtonSelect,
            this.toolStripButtonMask,
            this.toolStripDropDownButton1,
            this.toolStripButtonAverageGray,
            this.toolStripButtonWhitePoint,
            this.toolStripButtonBlackPoints,
            this.toolStripButtonGrayPoints,
            this.toolStripDropDownButtonFloodFill});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButton1.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButton1.png");
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Lambda";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // skriptToolStripMenuItem
            // 
            this.skriptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scriptConsoleToolStripMenuItem});
            this.skriptToolStripMenuItem.Name = "skriptToolStripMenuItem";
            this.skriptToolStripMenuItem.Text = "Skript";
            this.skriptToolStripMenuItem.Click += new System.EventHandler(this.skriptToolStripMenuItem_Click);
            // 
            // cbTest3
            // 
            this.cbTest3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest3.Location = new System.Drawing.Point(336, 680);
            this.cbTest3.Name = "cbTest3";
            this.cbTest3.Size = new System.Drawing.Size(75, 23);
            this.cbTest3.TabIndex = 6;
            this.cbTest3.Text = "Test3";
            this.cbTest3.UseVisualStyleBackColor = true;
            this.cbTest3.Click += new System.EventHandler(this.cbTest3_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteFromClipboard,
            this.copyToClipboardToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // pasteFromClipboard
            // 
            this.pasteFromClipboard.Name = "pasteFromClipboard";
            this.pasteFromClipboard.Text = "Paste from clipboard";
            this.pasteFromClipboard.Click += new System.EventHandler(this.pasteFromClipboard_Click);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // cbTest4
            // 
            this.cbTest4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest4.Location = new System.Drawing.Point(417, 680);
            this.cbTest4.Name = "cbTest4";
            this.cbTest4.Size = new System.Drawing.Size(75, 23);
            this.cbTest4.TabIndex = 7;
            this.cbTest4.Text = "Test4";
            this.cbTest4.UseVisualStyleBackColor = true;
            this.cbTest4.Click += new System.EventHandler(this.cbTest4_Click);
            // 
            // cbTest5
            // 
            this.cbTest5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest5.Location = new System.Drawing.Point(498, 680);
            this.cbTest5.Name = "cbTest5";
            this.cbTest5.Size = new System.Drawing.Size(75, 23);
            this.cbTest5.TabIndex = 8;
            this.cbTest5.Text = "Test5";
            this.cbTest5.UseVisualStyleBackColor = true;
            this.cbTest5.Click += new System.EventHandler(this.cbTest5_Click);
            // 
            // cbTest6
            // 
            this.cbTest6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTest6.Location = new System.Drawing.Point(579, 680);
            this.cbTest6.Name = "cbTest6";
            this.cbTest6.Size = new System.Drawing.Size(75, 23);
            this.cbTest6.TabIndex = 9;
            this.cbTest6.Text = "Test6";
            this.cbTest6.UseVisualStyleBackColor = true;
            this.cbTest6.Click += new System.EventHandler(this.cbTest6_Click);
            // 
            // frequenzToolStripMenuItem
            // 
            this.frequenzToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowpassToolStripMenuItem,
            this.highpassToolStripMenuItem,
            this.bandpassToolStripMenuItem,
            this.gabor1ToolStripMenuItem,
            this.gabor2ToolStripMenuItem});
            this.frequenzToolStripMenuItem.Name = "frequenzToolStripMenuItem";
            this.frequenzToolStripMenuItem.Text = "Frequenz";
            // 
            // lowpassToolStripMenuItem
            // 
            this.lowpassToolStripMenuItem.Name = "lowpassToolStripMenuItem";
            this.lowpassToolStripMenuItem.Text = "Lowpass";
            // 
            // highpassToolStripMenuItem
            // 
            this.highpassToolStripMenuItem.Name = "highpassToolStripMenuItem";
            this.highpassToolStripMenuItem.Text = "Highpass";
            // 
            // bandpassToolStripMenuItem
            // 
            this.bandpassToolStripMenuItem.Name = "bandpassToolStripMenuItem";
            this.bandpassToolStripMenuItem.Text = "Bandpass";
            // 
            // moravecToolStripMenuItem
            // 
            this.moravecToolStripMenuItem.Name = "moravecToolStripMenuItem";
            this.moravecToolStripMenuItem.Text = "Moravec";
            // 
            // eckenToolStripMenuItem
            // 
            this.eckenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eckeToolStripMenuItem,
            this.ecke2ToolStripMenuItem,
            this.moravecToolStripMenuItem,
            this.harrisPlesseyToolStripMenuItem,
            this.susanToolStripMenuItem,
            this.wangBradyToolStripMenuItem,
            this.trajkovicToolStripMenuItem});
            this.eckenToolStripMenuItem.Name = "eckenToolStripMenuItem";
            this.eckenToolStripMenuItem.Text = "Ecken";
            // 
            // eckeToolStripMenuItem
            // 
            this.eckeToolStripMenuItem.Name = "eckeToolStripMenuItem";
            this.eckeToolStripMenuItem.Text = "Ecke";
            // 
            // ecke2ToolStripMenuItem
            // 
            this.ecke2ToolStripMenuItem.Name = "ecke2ToolStripMenuItem";
            this.ecke2ToolStripMenuItem.Text = "Ecke2";
            // 
            // korrekturToolStripMenuItem
            // 
            this.korrekturToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colorFilterToolStripMenuItem,
            this.rGBFilter22xToolStripMenuItem,
            this.adjustBrightnessToolStripMenuItem,
            this.adjustBrightnessToolStripMenuItem1,
            this.colorToolStripMenuItem,
            this.variationsToolStripMenuItem});
            this.korrekturToolStripMenuItem.Name = "korrekturToolStripMenuItem";
            this.korrekturToolStripMenuItem.Text = "Korrektur";
            // 
            // deinterlaceToolStripMenuItem
            // 
            this.deinterlaceToolStripMenuItem.Name = "deinterlaceToolStripMenuItem";
            this.deinterlaceToolStripMenuItem.Text = "Deinterlace";
            // 
            // zeroCrossingEdgeToolStripMenuItem
            // 
            this.zeroCrossingEdgeToolStripMenuItem.Name = "zeroCrossingEdgeToolStripMenuItem";
            this.zeroCrossingEdgeToolStripMenuItem.Text = "Zero Crossing Edge";
            // 
            // harrisPlesseyToolStripMenuItem
            // 
            this.harrisPlesseyToolStripMenuItem.Name = "harrisPlesseyToolStripMenuItem";
            this.harrisPlesseyToolStripMenuItem.Text = "Harris Plessey";
            // 
            // channelMixerToolStripMenuItem
            // 
            this.channelMixerToolStripMenuItem.Name = "channelMixerToolStripMenuItem";
            this.channelMixerToolStripMenuItem.Text = "Channel Mixer";
            // 
            // channelsMinMaxToolStripMenuItem
            // 
            this.channelsMinMaxToolStripMenuItem.Name = "channelsMinMaxToolStripMenuItem";
            this.channelsMinMaxToolStripMenuItem.Text = "Channels Min Max";
            // 
            // konservativGlättenToolStripMenuItem
            // 
            this.konservativGlättenToolStripMenuItem.Name = "konservativGlättenToolStripMenuItem";
            this.konservativGlättenToolStripMenuItem.Text = "Konservativ Glätten";
            // 
            // dejitterToolStripMenuItem
            // 
            this.dejitterToolStripMenuItem.Name = "dejitterToolStripMenuItem";
            this.dejitterToolStripMenuItem.Text = "Dejitter";
            // 
            // deplatzierungToolStripMenuItem
            // 
            this.deplatzierungToolStripMenuItem.Name = "deplatzierungToolStripMenuItem";
            this.deplatzierungToolStripMenuItem.Text = "Deplatzierung";
            // 
            // jitterToolStripMenuItem
            // 
            this.jitterToolStripMenuItem.Name = "jitterToolStripMenuItem";
            this.jitterToolStripMenuItem.Text = "Jitter";
            // 
            // gabor1ToolStripMenuItem
            // 
            this.gabor1ToolStripMenuItem.Name = "gabor1ToolStripMenuItem";
            this.gabor1ToolStripMenuItem.Text = "Gabor1";
            // 
            // gabor2ToolStripMenuItem
            // 
            this.gabor2ToolStripMenuItem.Name = "gabor2ToolStripMenuItem";
            this.gabor2ToolStripMenuItem.Text = "Gabor2";
            // 
            // meanToolStripMenuItem
            // 
            this.meanToolStripMenuItem.Name = "meanToolStripMenuItem";
            this.meanToolStripMenuItem.Text = "Mean";
            // 
            // medianToolStripMenuItem1
            // 
            this.medianToolStripMenuItem1.Name = "medianToolStripMenuItem1";
            this.medianToolStripMenuItem1.Text = "Median";
            // 
            // crimminsToolStripMenuItem
            // 
            this.crimminsToolStripMenuItem.Name = "crimminsToolStripMenuItem";
            this.crimminsToolStripMenuItem.Text = "Crimmins";
            // 
            // makroToolStripMenuItem
            // 
            this.makroToolStripMenuItem.Name = "makroToolStripMenuItem";
            this.makroToolStripMenuItem.Text = "Makro";
            // 
            // similarCannyEdgeToolStripMenuItem
            // 
            this.similarCannyEdgeToolStripMenuItem.Name = "similarCannyEdgeToolStripMenuItem";
            this.similarCannyEdgeToolStripMenuItem.Text = "Similar Canny Edge";
            // 
            // farbenVerbessernToolStripMenuItem
            // 
            this.farbenVerbessernToolStripMenuItem.Name = "farbenVerbessernToolStripMenuItem";
            this.farbenVerbessernToolStripMenuItem.Text = "Farben Verbessern";
            // 
            // susanToolStripMenuItem
            // 
            this.susanToolStripMenuItem.Name = "susanToolStripMenuItem";
            this.susanToolStripMenuItem.Text = "Susan";
            // 
            // wangBradyToolStripMenuItem
            // 
            this.wangBradyToolStripMenuItem.Name = "wangBradyToolStripMenuItem";
            this.wangBradyToolStripMenuItem.Text = "Wang Brady";
            // 
            // round150ToolStripMenuItem
            // 
            this.round150ToolStripMenuItem.Name = "round150ToolStripMenuItem";
            this.round150ToolStripMenuItem.Text = "Round150";
            // 
            // round200ToolStripMenuItem
            // 
            this.round200ToolStripMenuItem.Name = "round200ToolStripMenuItem";
            this.round200ToolStripMenuItem.Text = "Round200";
            // 
            // whitePointToolStripMenuItem
            // 
            this.whitePointToolStripMenuItem.Name = "whitePointToolStripMenuItem";
            this.whitePointToolStripMenuItem.Text = "White Point";
            // 
            // kompassToolStripMenuItem
            // 
            this.kompassToolStripMenuItem.Name = "kompassToolStripMenuItem";
            this.kompassToolStripMenuItem.Text = "Kompass";
            // 
            // threshold2ToolStripMenuItem
            // 
            this.threshold2ToolStripMenuItem.Name = "threshold2ToolStripMenuItem";
            this.threshold2ToolStripMenuItem.Text = "Threshold2";
            // 
            // threshold3ToolStripMenuItem
            // 
            this.threshold3ToolStripMenuItem.Name = "threshold3ToolStripMenuItem";
            this.threshold3ToolStripMenuItem.Text = "Threshold3";
            // 
            // threshold4ToolStripMenuItem
            // 
            this.threshold4ToolStripMenuItem.Name = "threshold4ToolStripMenuItem";
            this.threshold4ToolStripMenuItem.Text = "Threshold4";
            // 
            // thresholdMinMaxToolStripMenuItem
            // 
            this.thresholdMinMaxToolStripMenuItem.Name = "thresholdMinMaxToolStripMenuItem";
            this.thresholdMinMaxToolStripMenuItem.Text = "Threshold Min Max";
            // 
            // thresholdMeanToolStripMenuItem
            // 
            this.thresholdMeanToolStripMenuItem.Name = "thresholdMeanToolStripMenuItem";
            this.thresholdMeanToolStripMenuItem.Text = "Threshold Mean";
            // 
            // colorDifferenceToolStripMenuItem
            // 
            this.colorDifferenceToolStripMenuItem.Name = "colorDifferenceToolStripMenuItem";
            this.colorDifferenceToolStripMenuItem.Text = "Color Difference";
            // 
            // distanzToolStripMenuItem
            // 
            this.distanzToolStripMenuItem.Name = "distanzToolStripMenuItem";
            this.distanzToolStripMenuItem.Text = "Distanz";
            // 
            // normalizeToolStripMenuItem
            // 
            this.normalizeToolStripMenuItem.Name = "normalizeToolStripMenuItem";
            this.normalizeToolStripMenuItem.Text = "Normalize";
            // 
            // sortChannelsDescendingToolStripMenuItem
            // 
            this.sortChannelsDescendingToolStripMenuItem.Name = "sortChannelsDescendingToolStripMenuItem";
            this.sortChannelsDescendingToolStripMenuItem.Text = "Sort Channels Descending";
            // 
            // morphologyToolStripMenuItem
            // 
            this.morphologyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.openToolStripMenuItem1,
            this.skeletonizeToolStripMenuItem,
            this.erosionToolStripMenuItem,
            this.dilatationToolStripMenuItem,
            this.topHatToolStripMenuItem,
            this.bottomHatToolStripMenuItem,
            this.thinningToolStripMenuItem,
            this.thickeningToolStripMenuItem,
            this.hitAndMissToolStripMenuItem});
            this.morphologyToolStripMenuItem.Name = "morphologyToolStripMenuItem";
            this.morphologyToolStripMenuItem.Text = "Morphology";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "Close";
            // 
            // openToolStripMenuItem1
            // 
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.Text = "Open";
            // 
            // skeletonizeToolStripMenuItem
            // 
            this.skeletonizeToolStripMenuItem.Name = "skeletonizeToolStripMenuItem";
            this.skeletonizeToolStripMenuItem.Text = "Skeletonize";
            // 
            // erosionToolStripMenuItem
            // 
            this.erosionToolStripMenuItem.Name = "erosionToolStripMenuItem";
            this.erosionToolStripMenuItem.Text = "Erosion";
            // 
            // dilatationToolStripMenuItem
            // 
            this.dilatationToolStripMenuItem.Name = "dilatationToolStripMenuItem";
            this.dilatationToolStripMenuItem.Text = "Dilatation";
            // 
            // topHatToolStripMenuItem
            // 
            this.topHatToolStripMenuItem.Name = "topHatToolStripMenuItem";
            this.topHatToolStripMenuItem.Text = "Top Hat";
            // 
            // bottomHatToolStripMenuItem
            // 
            this.bottomHatToolStripMenuItem.Name = "bottomHatToolStripMenuItem";
            this.bottomHatToolStripMenuItem.Text = "Bottom Hat";
            // 
            // thinningToolStripMenuItem
            // 
            this.thinningToolStripMenuItem.Name = "thinningToolStripMenuItem";
            this.thinningToolStripMenuItem.Text = "Thinning";
            // 
            // thickeningToolStripMenuItem
            // 
            this.thickeningToolStripMenuItem.Name = "thickeningToolStripMenuItem";
            this.thickeningToolStripMenuItem.Text = "Thickening";
            // 
            // hitAndMissToolStripMenuItem
            // 
            this.hitAndMissToolStripMenuItem.Name = "hitAndMissToolStripMenuItem";
            this.hitAndMissToolStripMenuItem.Text = "Hit And Miss";
            // 
            // filterAnwendenAufToolStripMenuItem
            // 
            this.filterAnwendenAufToolStripMenuItem.Name = "filterAnwendenAufToolStripMenuItem";
            this.filterAnwendenAufToolStripMenuItem.Text = "Filter Anwenden Auf";
            this.filterAnwendenAufToolStripMenuItem.Click += new System.EventHandler(this.useFilterToolStripMenuItem_Click);
            // 
            // extraktorenToolStripMenuItem
            // 
            this.extraktorenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colorBlobExtractorToolStripMenuItem,
            this.autoCropToolStripMenuItem,
            this.autoCropToolStripMenuItem1,
            this.autoCropAnalyseModeToolStripMenuItem,
            this.toolStripMenuItem7,
            this.objektExtraktorToolStripMenuItem,
            this.freistellungstoolToolStripMenuItem,
            this.impainterToolStripMenuItem,
            this.simpleBlobExtractorToolStripMenuItem,
            this.contourExtraction2StepsToolStripMenuItem,
            this.cutFromMaskToolStripMenuItem,
            this.toolStripMenuItem6,
            this.maskeToolStripMenuItem,
            this.pixelscannerToolStripMenuItem,
            this.colorSamplesToolStripMenuItem});
            this.extraktorenToolStripMenuItem.Name = "extraktorenToolStripMenuItem";
            this.extraktorenToolStripMenuItem.Text = "Extraktoren";
            // 
            // colorBlobExtractorToolStripMenuItem
            // 
            this.colorBlobExtractorToolStripMenuItem.Name = "colorBlobExtractorToolStripMenuItem";
            this.colorBlobExtractorToolStripMenuItem.Text = "Color Blob Extractor";
            // 
            // autoCropToolStripMenuItem
            // 
            this.autoCropToolStripMenuItem.Name = "autoCropToolStripMenuItem";
            this.autoCropToolStripMenuItem.Text = "Auto Crop";
            // 
            // objektExtraktorToolStripMenuItem
            // 
            this.objektExtraktorToolStripMenuItem.Name = "objektExtraktorToolStripMenuItem";
            this.objektExtraktorToolStripMenuItem.Text = "Objekt Extraktor";
            // 
            // freistellungstoolToolStripMenuItem
            // 
            this.freistellungstoolToolStripMenuItem.Name = "freistellungstoolToolStripMenuItem";
            this.freistellungstoolToolStripMenuItem.Text = "Freistellungstool";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // impainterToolStripMenuItem
            // 
            this.impainterToolStripMenuItem.Name = "impainterToolStripMenuItem";
            this.impainterToolStripMenuItem.Text = "Impainter";
            // 
            // autoCropToolStripMenuItem1
            // 
            this.autoCropToolStripMenuItem1.Name = "autoCropToolStripMenuItem1";
            this.autoCropToolStripMenuItem1.Text = "Auto Crop";
            // 
            // pixelscannerToolStripMenuItem
            // 
            this.pixelscannerToolStripMenuItem.Name = "pixelscannerToolStripMenuItem";
            this.pixelscannerToolStripMenuItem.Text = "Pixelscanner";
            this.pixelscannerToolStripMenuItem.Click += new System.EventHandler(this.pixelscannerToolStripMenuItem_Click);
            // 
            // anpassbareKonvolutionToolStripMenuItem
            // 
            this.anpassbareKonvolutionToolStripMenuItem.Name = "anpassbareKonvolutionToolStripMenuItem";
            this.anpassbareKonvolutionToolStripMenuItem.Text = "Anpassbare Konvolution";
            // 
            // lambdaKonvolutionToolStripMenuItem
            // 
            this.lambdaKonvolutionToolStripMenuItem.Name = "lambdaKonvolutionToolStripMenuItem";
            this.lambdaKonvolutionToolStripMenuItem.Text = "Lambda Konvolution";
            // 
            // experimental1ToolStripMenuItem
            // 
            this.experimental1ToolStripMenuItem.Name = "experimental1ToolStripMenuItem";
            this.experimental1ToolStripMenuItem.Text = "Experimental1";
            // 
            // experimental2ToolStripMenuItem
            // 
            this.experimental2ToolStripMenuItem.Name = "experimental2ToolStripMenuItem";
            this.experimental2ToolStripMenuItem.Text = "Experimental2";
            // 
            // experimental3ToolStripMenuItem
            // 
            this.experimental3ToolStripMenuItem.Name = "experimental3ToolStripMenuItem";
            this.experimental3ToolStripMenuItem.Text = "Experimental3";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // maskeToolStripMenuItem
            // 
            this.maskeToolStripMenuItem.Name = "maskeToolStripMenuItem";
            this.maskeToolStripMenuItem.Text = "Maske";
            this.maskeToolStripMenuItem.Click += new System.EventHandler(this.maskeToolStripMenuItem_Click);
            // 
            // saturationToolStripMenuItem
            // 
            this.saturationToolStripMenuItem.Name = "saturationToolStripMenuItem";
            this.saturationToolStripMenuItem.Text = "Saturation";
            // 
            // morphologieToolStripMenuItem1
            // 
            this.morphologieToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.binaryDilationToolStripMenuItem,
            this.grauDilationToolStripMenuItem,
            this.dilationToolStripMenuItem});
            this.morphologieToolStripMenuItem1.Name = "morphologieToolStripMenuItem1";
            this.morphologieToolStripMenuItem1.Text = "Morphologie";
            // 
            // experimentalThickeningToolStripMenuItem
            // 
            this.experimentalThickeningToolStripMenuItem.Name = "experimentalThickeningToolStripMenuItem";
            this.experimentalThickeningToolStripMenuItem.Text = "Experimental Thickening";
            // 
            // experimentalThinningToolStripMenuItem
            // 
            this.experimentalThinningToolStripMenuItem.Name = "experimentalThinningToolStripMenuItem";
            this.experimentalThinningToolStripMenuItem.Text = "Experimental Thinning";
            // 
            // experimental4ToolStripMenuItem
            // 
            this.experimental4ToolStripMenuItem.Name = "experimental4ToolStripMenuItem";
            this.experimental4ToolStripMenuItem.Text = "Experimental4";
            // 
            // experimental5ToolStripMenuItem
            // 
            this.experimental5ToolStripMenuItem.Name = "experimental5ToolStripMenuItem";
            this.experimental5ToolStripMenuItem.Text = "Experimental5";
            // 
            // photoshopFüllmodiToolStripMenuItem
            // 
            this.photoshopFüllmodiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hartesLichtToolStripMenuItem,
            this.weichesLichtToolStripMenuItem,
            this.linearesLichtToolStripMenuItem,
            this.überlagernToolStripMenuItem,
            this.farbigNachbelichtenToolStripMenuItem,
            this.farbigAbwedelnToolStripMenuItem,
            this.ausschlussToolStripMenuItem,
            this.lichtpunkteToolStripMenuItem,
            this.strahlendesLichtToolStripMenuItem,
            this.multiplizierenToolStripMenuItem,
            this.umgekehrtMultiplizierenToolStripMenuItem,
            this.linearAbwedelnToolStripMenuItem,
            this.linearNachbelichtenToolStripMenuItem});
            this.photoshopFüllmodiToolStripMenuItem.Name = "photoshopFüllmodiToolStripMenuItem";
            this.photoshopFüllmodiToolStripMenuItem.Text = "Photoshop Füllmodi";
            // 
            // hartesLichtToolStripMenuItem
            // 
            this.hartesLichtToolStripMenuItem.Name = "hartesLichtToolStripMenuItem";
            this.hartesLichtToolStripMenuItem.Text = "Hartes Licht";
            // 
            // weichesLichtToolStripMenuItem
            // 
            this.weichesLichtToolStripMenuItem.Name = "weichesLichtToolStripMenuItem";
            this.weichesLichtToolStripMenuItem.Text = "Weiches Licht";
            // 
            // linearesLichtToolStripMenuItem
            // 
            this.linearesLichtToolStripMenuItem.Name = "linearesLichtToolStripMenuItem";
            this.linearesLichtToolStripMenuItem.Text = "Lineares Licht";
            // 
            // überlagernToolStripMenuItem
            // 
            this.überlagernToolStripMenuItem.Name = "überlagernToolStripMenuItem";
            this.überlagernToolStripMenuItem.Text = "Überlagern";
            // 
            // farbigNachbelichtenToolStripMenuItem
            // 
            this.farbigNachbelichtenToolStripMenuItem.Name = "farbigNachbelichtenToolStripMenuItem";
            this.farbigNachbelichtenToolStripMenuItem.Text = "Farbig Nachbelichten";
            // 
            // farbigAbwedelnToolStripMenuItem
            // 
            this.farbigAbwedelnToolStripMenuItem.Name = "farbigAbwedelnToolStripMenuItem";
            this.farbigAbwedelnToolStripMenuItem.Text = "Farbig Abwedeln";
            // 
            // ausschlussToolStripMenuItem
            // 
            this.ausschlussToolStripMenuItem.Name = "ausschlussToolStripMenuItem";
            this.ausschlussToolStripMenuItem.Text = "Ausschluss";
            // 
            // lichtpunkteToolStripMenuItem
            // 
            this.lichtpunkteToolStripMenuItem.Name = "lichtpunkteToolStripMenuItem";
            this.lichtpunkteToolStripMenuItem.Text = "Lichtpunkte";
            // 
            // strahlendesLichtToolStripMenuItem
            // 
            this.strahlendesLichtToolStripMenuItem.Name = "strahlendesLichtToolStripMenuItem";
            this.strahlendesLichtToolStripMenuItem.Text = "Strahlendes Licht";
            // 
            // multiplizierenToolStripMenuItem
            // 
            this.multiplizierenToolStripMenuItem.Name = "multiplizierenToolStripMenuItem";
            this.multiplizierenToolStripMenuItem.Text = "Multiplizieren";
            // 
            // umgekehrtMultiplizierenToolStripMenuItem
            // 
            this.umgekehrtMultiplizierenToolStripMenuItem.Name = "umgekehrtMultiplizierenToolStripMenuItem";
            this.umgekehrtMultiplizierenToolStripMenuItem.Text = "Umgekehrt Multiplizieren";
            // 
            // linearAbwedelnToolStripMenuItem
            // 
            this.linearAbwedelnToolStripMenuItem.Name = "linearAbwedelnToolStripMenuItem";
            this.linearAbwedelnToolStripMenuItem.Text = "Linear Abwedeln";
            // 
            // linearNachbelichtenToolStripMenuItem
            // 
            this.linearNachbelichtenToolStripMenuItem.Name = "linearNachbelichtenToolStripMenuItem";
            this.linearNachbelichtenToolStripMenuItem.Text = "Linear Nachbelichten";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 712);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // geöffneteFensterToolStripMenuItem
            // 
            this.geöffneteFensterToolStripMenuItem.Name = "geöffneteFensterToolStripMenuItem";
            this.geöffneteFensterToolStripMenuItem.Text = "Geöffnete Fenster";
            // 
            // neuesFensterToolStripMenuItem
            // 
            this.neuesFensterToolStripMenuItem.Name = "neuesFensterToolStripMenuItem";
            this.neuesFensterToolStripMenuItem.Text = "Neues Fenster";
            this.neuesFensterToolStripMenuItem.Click += new System.EventHandler(this.newWindowToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Text = "Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // iconsToolStripMenuItem
            // 
            this.iconsToolStripMenuItem.Name = "iconsToolStripMenuItem";
            this.iconsToolStripMenuItem.Text = "Icons";
            this.iconsToolStripMenuItem.Click += new System.EventHandler(this.iconsToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            this.tileHorizontalToolStripMenuItem.Text = "Tile Horizontal";
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontalToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            this.tileVerticalToolStripMenuItem.Text = "Tile Vertical";
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.tileVerticalToolStripMenuItem_Click);
            // 
            // openNewWindowAfterActionToolStripMenuItem
            // 
            this.openNewWindowAfterActionToolStripMenuItem.Name = "openNewWindowAfterActionToolStripMenuItem";
            this.openNewWindowAfterActionToolStripMenuItem.Text = "Open New Window After Action";
            this.openNewWindowAfterActionToolStripMenuItem.Click += new System.EventHandler(this.openNewWindowAfterActionToolStripMenuItem_Click);
            // 
            // andToolStripMenuItem1
            // 
            this.andToolStripMenuItem1.Name = "andToolStripMenuItem1";
            this.andToolStripMenuItem1.Text = "And";
            // 
            // nandToolStripMenuItem1
            // 
            this.nandToolStripMenuItem1.Name = "nandToolStripMenuItem1";
            this.nandToolStripMenuItem1.Text = "NAnd";
            // 
            // xorToolStripMenuItem
            // 
            this.xorToolStripMenuItem.Name = "xorToolStripMenuItem";
            this.xorToolStripMenuItem.Text = "XOr";
            // 
            // orToolStripMenuItem1
            // 
            this.orToolStripMenuItem1.Name = "orToolStripMenuItem1";
            this.orToolStripMenuItem1.Text = "Or";
            // 
            // divideToolStripMenuItem
            // 
            this.divideToolStripMenuItem.Name = "divideToolStripMenuItem";
            this.divideToolStripMenuItem.Text = "Divide";
            // 
            // multiplicateToolStripMenuItem
            // 
            this.multiplicateToolStripMenuItem.Name = "multiplicateToolStripMenuItem";
            this.multiplicateToolStripMenuItem.Text = "Multiplicate";
            // 
            // xNorToolStripMenuItem
            // 
            this.xNorToolStripMenuItem.Name = "xNorToolStripMenuItem";
            this.xNorToolStripMenuItem.Text = "XNor";
            // 
            // averageToolStripMenuItem
            // 
            this.averageToolStripMenuItem.Name = "averageToolStripMenuItem";
            this.averageToolStripMenuItem.Text = "Average";
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Text = "Add";
            // 
            // subToolStripMenuItem
            // 
            this.subToolStripMenuItem.Name = "subToolStripMenuItem";
            this.subToolStripMenuItem.Text = "Sub";
            // 
            // singleLayerMultiThresholdToolStripMenuItem
            // 
            this.singleLayerMultiThresholdToolStripMenuItem.Name = "singleLayerMultiThresholdToolStripMenuItem";
            this.singleLayerMultiThresholdToolStripMenuItem.Text = "Single Layer Multi Threshold";
            this.singleLayerMultiThresholdToolStripMenuItem.Click += new System.EventHandler(this.singleLayerMultiThresholdToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // childsToolStripMenuItem
            // 
            this.childsToolStripMenuItem.Name = "childsToolStripMenuItem";
            this.childsToolStripMenuItem.Text = "Childs";
            this.childsToolStripMenuItem.Click += new System.EventHandler(this.openChildsToolStripMenuItem_Click);
            // 
            // scriptConsoleToolStripMenuItem
            // 
            this.scriptConsoleToolStripMenuItem.Name = "scriptConsoleToolStripMenuItem";
            this.scriptConsoleToolStripMenuItem.Text = "Script Console";
            this.scriptConsoleToolStripMenuItem.Click += new System.EventHandler(this.skriptkonsoleToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // automaticToolStripMenuItem
            // 
            this.automaticToolStripMenuItem.Name = "automaticToolStripMenuItem";
            this.automaticToolStripMenuItem.Text = "Automatic";
            this.automaticToolStripMenuItem.Click += new System.EventHandler(this.automaticToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // imageAcquiringToolStripMenuItem
            // 
            this.imageAcquiringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineToolStripMenuItem,
            this.scannerToolStripMenuItem,
            this.webcamCapturingDeviceToolStripMenuItem,
            this.onlineStreamToolStripMenuItem,
            this.bluetoothToolStripMenuItem,
            this.toolStripMenuItem14,
            this.localPathToolStripMenuItem,
            this.screenshotToolStripMenuItem});
            this.imageAcquiringToolStripMenuItem.Name = "imageAcquiringToolStripMenuItem";
            this.imageAcquiringToolStripMenuItem.Text = "Image Acquiring";
            // 
            // onlineToolStripMenuItem
            // 
            this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
            this.onlineToolStripMenuItem.Text = "Online";
            this.onlineToolStripMenuItem.Click += new System.EventHandler(this.searchOnlinePicsToolStripMenuItem_Click);
            // 
            // scannerToolStripMenuItem
            // 
            this.scannerToolStripMenuItem.Name = "scannerToolStripMenuItem";
            this.scannerToolStripMenuItem.Text = "Scanner";
            // 
            // webcamCapturingDeviceToolStripMenuItem
            // 
            this.webcamCapturingDeviceToolStripMenuItem.Name = "webcamCapturingDeviceToolStripMenuItem";
            this.webcamCapturingDeviceToolStripMenuItem.Text = "Webcam Capturing Device";
            this.webcamCapturingDeviceToolStripMenuItem.Click += new System.EventHandler(this.openCaptureDeviceToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "New";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Text = "Load";
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Text = "Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveImageToolStripMenuItem_Click);
            // 
            // arbitraryToolStripMenuItem1
            // 
            this.arbitraryToolStripMenuItem1.Name = "arbitraryToolStripMenuItem1";
            this.arbitraryToolStripMenuItem1.Text = "Arbitrary";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // rotateToolStripMenuItem
            // 
            this.rotateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cWToolStripMenuItem,
            this.cWToolStripMenuItem1,
            this.cCWToolStripMenuItem,
            this.cCWToolStripMenuItem1,
            this.toolStripMenuItem11,
            this.arbitraryToolStripMenuItem,
            this.arbitraryToolStripMenuItem1});
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            this.rotateToolStripMenuItem.Text = "Rotate";
            // 
            // cWToolStripMenuItem
            // 
            this.cWToolStripMenuItem.Name = "cWToolStripMenuItem";
            this.cWToolStripMenuItem.Text = "CW 90°";
            // 
            // cWToolStripMenuItem1
            // 
            this.cWToolStripMenuItem1.Name = "cWToolStripMenuItem1";
            this.cWToolStripMenuItem1.Text = "CW 180°";
            // 
            // cCWToolStripMenuItem
            // 
            this.cCWToolStripMenuItem.Name = "cCWToolStripMenuItem";
            this.cCWToolStripMenuItem.Text = "CCW 90°";
            // 
            // cCWToolStripMenuItem1
            // 
            this.cCWToolStripMenuItem1.Name = "cCWToolStripMenuItem1";
            this.cCWToolStripMenuItem1.Text = "CCW 180°";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // 
            // arbitraryToolStripMenuItem
            // 
            this.arbitraryToolStripMenuItem.Name = "arbitraryToolStripMenuItem";
            this.arbitraryToolStripMenuItem.Text = "Arbitrary";
            // 
            // tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem
            // 
            this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Name = "tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem";
            this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Text = "Tile horizontal after action (horizontal teilen)";
            this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontalAfterActionHorizontalTeilenToolStripMenuItem_Click);
            // 
            // tileVerticalAfterActionStripMenuItem
            // 
            this.tileVerticalAfterActionStripMenuItem.Name = "tileVerticalAfterActionStripMenuItem";
            this.tileVerticalAfterActionStripMenuItem.Text = "Tile vertical after action";
            this.tileVerticalAfterActionStripMenuItem.Click += new System.EventHandler(this.tileVerticalAfterActionStripMenuItem_Click);
            // 
            // onlineStreamToolStripMenuItem
            // 
            this.onlineStreamToolStripMenuItem.Name = "onlineStreamToolStripMenuItem";
            this.onlineStreamToolStripMenuItem.Text = "Online Stream";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            // 
            // bluetoothToolStripMenuItem
            // 
            this.bluetoothToolStripMenuItem.Name = "bluetoothToolStripMenuItem";
            this.bluetoothToolStripMenuItem.Text = "Bluetooth";
            // 
            // localPathToolStripMenuItem
            // 
            this.localPathToolStripMenuItem.Name = "localPathToolStripMenuItem";
            this.localPathToolStripMenuItem.Text = "Local Path";
            this.localPathToolStripMenuItem.Click += new System.EventHandler(this.localPathToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            // 
            // openedWindowsToolStripMenuItem
            // 
            this.openedWindowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem17});
            this.openedWindowsToolStripMenuItem.Name = "openedWindowsToolStripMenuItem";
            this.openedWindowsToolStripMenuItem.Text = "Opened Windows";
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            // 
            // imageInfoToolStripMenuItem
            // 
            this.imageInfoToolStripMenuItem.Name = "imageInfoToolStripMenuItem";
            this.imageInfoToolStripMenuItem.Text = "Image Info";
            this.imageInfoToolStripMenuItem.Click += new System.EventHandler(this.imageInfoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            // 
            // screenshotToolStripMenuItem
            // 
            this.screenshotToolStripMenuItem.Name = "screenshotToolStripMenuItem";
            this.screenshotToolStripMenuItem.Text = "Screenshot";
            this.screenshotToolStripMenuItem.Click += new System.EventHandler(this.screenshotToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            // 
            // crossingToolStripMenuItem
            // 
            this.crossingToolStripMenuItem.Name = "crossingToolStripMenuItem";
            this.crossingToolStripMenuItem.Text = "Crossing";
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            // 
            // closeAllChildsToolStripMenuItem
            // 
            this.closeAllChildsToolStripMenuItem.Name = "closeAllChildsToolStripMenuItem";
            this.closeAllChildsToolStripMenuItem.Text = "Close All Childs";
            this.closeAllChildsToolStripMenuItem.Click += new System.EventHandler(this.closeAllChildsToolStripMenuItem_Click);
            // 
            // closeAllChildsButActiveToolStripMenuItem
            // 
            this.closeAllChildsButActiveToolStripMenuItem.Name = "closeAllChildsButActiveToolStripMenuItem";
            this.closeAllChildsButActiveToolStripMenuItem.Text = "Close All Childs But Active";
            this.closeAllChildsButActiveToolStripMenuItem.Click += new System.EventHandler(this.closeAllChildsButActiveToolStripMenuItem_Click);
            // 
            // matchingAlgorithmsToolStripMenuItem
            // 
            this.matchingAlgorithmsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.templateMatchingToolStripMenuItem});
            this.matchingAlgorithmsToolStripMenuItem.Name = "matchingAlgorithmsToolStripMenuItem";
            this.matchingAlgorithmsToolStripMenuItem.Text = "Matching Algorithms";
            // 
            // templateMatchingToolStripMenuItem
            // 
            this.templateMatchingToolStripMenuItem.Name = "templateMatchingToolStripMenuItem";
            this.templateMatchingToolStripMenuItem.Text = "Template Matching";
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonZoomIn.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonZoomIn.png");
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Text = "Zoom In";
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonZoomOut.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonZoomOut.png");
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            // 
            // toolStripButtonZoomReset
            // 
            this.toolStripButtonZoomReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonZoomReset.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonZoomReset.png");
            this.toolStripButtonZoomReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomReset.Name = "toolStripButtonZoomReset";
            this.toolStripButtonZoomReset.Text = "Zoom Reset";
            // 
            // toolStripButtonSelectRectangle
            // 
            this.toolStripButtonSelectRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonSelectRectangle.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonSelectRectangle.png");
            this.toolStripButtonSelectRectangle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectRectangle.Name = "toolStripButtonSelectRectangle";
            this.toolStripButtonSelectRectangle.Text = "Select Rectangle";
            // 
            // toolStripButtonColorPicker
            // 
            this.toolStripButtonColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonColorPicker.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonColorPicker.png");
            this.toolStripButtonColorPicker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColorPicker.Name = "toolStripButtonColorPicker";
            this.toolStripButtonColorPicker.Text = "Color Picker";
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonSelect.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonSelect.png");
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Text = "Select";
            // 
            // toolStripButtonMask
            // 
            this.toolStripButtonMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonMask.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonMask.png");
            this.toolStripButtonMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMask.Name = "toolStripButtonMask";
            this.toolStripButtonMask.Text = "Mask";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.andToolStripMenuItem2,
            this.nAndToolStripMenuItem2,
            this.xORToolStripMenuItem2,
            this.oRToolStripMenuItem2,
            this.divideToolStripMenuItem2,
            this.multiplicateToolStripMenuItem2,
            this.xNorToolStripMenuItem2,
            this.averageToolStripMenuItem2,
            this.subToolStripMenuItem2,
            this.addToolStripMenuItem2});
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripDropDownButton1.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripDropDownButton1.png");
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Text = "Combine";
            // 
            // andToolStripMenuItem2
            // 
            this.andToolStripMenuItem2.Name = "andToolStripMenuItem2";
            this.andToolStripMenuItem2.Text = "And";
            // 
            // nAndToolStripMenuItem2
            // 
            this.nAndToolStripMenuItem2.Name = "nAndToolStripMenuItem2";
            this.nAndToolStripMenuItem2.Text = "NAnd";
            // 
            // xORToolStripMenuItem2
            // 
            this.xORToolStripMenuItem2.Name = "xORToolStripMenuItem2";
            this.xORToolStripMenuItem2.Text = "XOR";
            // 
            // oRToolStripMenuItem2
            // 
            this.oRToolStripMenuItem2.Name = "oRToolStripMenuItem2";
            this.oRToolStripMenuItem2.Text = "OR";
            // 
            // divideToolStripMenuItem2
            // 
            this.divideToolStripMenuItem2.Name = "divideToolStripMenuItem2";
            this.divideToolStripMenuItem2.Text = "Divide";
            // 
            // multiplicateToolStripMenuItem2
            // 
            this.multiplicateToolStripMenuItem2.Name = "multiplicateToolStripMenuItem2";
            this.multiplicateToolStripMenuItem2.Text = "Multiplicate";
            // 
            // xNorToolStripMenuItem2
            // 
            this.xNorToolStripMenuItem2.Name = "xNorToolStripMenuItem2";
            this.xNorToolStripMenuItem2.Text = "XNor";
            // 
            // averageToolStripMenuItem2
            // 
            this.averageToolStripMenuItem2.Name = "averageToolStripMenuItem2";
            this.averageToolStripMenuItem2.Text = "Average";
            // 
            // subToolStripMenuItem2
            // 
            this.subToolStripMenuItem2.Name = "subToolStripMenuItem2";
            this.subToolStripMenuItem2.Text = "Sub";
            // 
            // addToolStripMenuItem2
            // 
            this.addToolStripMenuItem2.Name = "addToolStripMenuItem2";
            this.addToolStripMenuItem2.Text = "Add";
            // 
            // toolStripButtonAverageGray
            // 
            this.toolStripButtonAverageGray.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonAverageGray.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonAverageGray.png");
            this.toolStripButtonAverageGray.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAverageGray.Name = "toolStripButtonAverageGray";
            this.toolStripButtonAverageGray.Text = "Average Gray";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripButtonWhitePoint
            // 
            this.toolStripButtonWhitePoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonWhitePoint.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonWhitePoint.png");
            this.toolStripButtonWhitePoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWhitePoint.Name = "toolStripButtonWhitePoint";
            this.toolStripButtonWhitePoint.Text = "White Point";
            // 
            // toolStripButtonBlackPoints
            // 
            this.toolStripButtonBlackPoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonBlackPoints.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonBlackPoints.png");
            this.toolStripButtonBlackPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBlackPoints.Name = "toolStripButtonBlackPoints";
            this.toolStripButtonBlackPoints.Text = "Black Points";
            // 
            // toolStripButtonGrayPoints
            // 
            this.toolStripButtonGrayPoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonGrayPoints.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripButtonGrayPoints.png");
            this.toolStripButtonGrayPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGrayPoints.Name = "toolStripButtonGrayPoints";
            this.toolStripButtonGrayPoints.Text = "Gray Points";
            // 
            // toolStripDropDownButtonFloodFill
            // 
            this.toolStripDropDownButtonFloodFill.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mode1ToolStripMenuItem,
            this.mode2ToolStripMenuItem,
            this.mode3ToolStripMenuItem,
            this.toolStripMenuItem21,
            this.colorSampleToolStripMenuItem});
            this.toolStripDropDownButtonFloodFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripDropDownButtonFloodFill.Image = new System.Drawing.Bitmap(typeof(Form1), "Resources.toolStripDropDownButtonFloodFill.png");
            this.toolStripDropDownButtonFloodFill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonFloodFill.Name = "toolStripDropDownButtonFloodFill";
            this.toolStripDropDownButtonFloodFill.Text = "Flood fill";
            // 
            // mode1ToolStripMenuItem
            // 
            this.mode1ToolStripMenuItem.Name = "mode1ToolStripMenuItem";
            this.mode1ToolStripMenuItem.Text = "Mode1";
            this.mode1ToolStripMenuItem.Click += new System.EventHandler(this.mode1ToolStripMenuItem_Click);
            // 
            // mode2ToolStripMenuItem
            // 
            this.mode2ToolStripMenuItem.Name = "mode2ToolStripMenuItem";
            this.mode2ToolStripMenuItem.Text = "Mode2";
            // 
            // mode3ToolStripMenuItem
            // 
            this.mode3ToolStripMenuItem.Name = "mode3ToolStripMenuItem";
            this.mode3ToolStripMenuItem.Text = "Mode3";
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            // 
            // colorSampleToolStripMenuItem
            // 
            this.colorSampleToolStripMenuItem.Name = "colorSampleToolStripMenuItem";
            this.colorSampleToolStripMenuItem.Text = "Color Sample";
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            // 
            // experimentalSkeletonizeToolStripMenuItem1
            // 
            this.experimentalSkeletonizeToolStripMenuItem1.Name = "experimentalSkeletonizeToolStripMenuItem1";
            this.experimentalSkeletonizeToolStripMenuItem1.Text = "Experimental Skeletonize";
            // 
            // colorSamplesToolStripMenuItem
            // 
            this.colorSamplesToolStripMenuItem.Name = "colorSamplesToolStripMenuItem";
            this.colorSamplesToolStripMenuItem.Text = "Color Samples";
            this.colorSamplesToolStripMenuItem.Click += new System.EventHandler(this.colorSamplesToolStripMenuItem_Click);
            // 
            // complexSkinDetectionToolStripMenuItem
            // 
            this.complexSkinDetectionToolStripMenuItem.Name = "complexSkinDetectionToolStripMenuItem";
            this.complexSkinDetectionToolStripMenuItem.Text = "Complex Skin Detection";
            // 
            // contourExtraction2StepsToolStripMenuItem
            // 
            this.contourExtraction2StepsToolStripMenuItem.Name = "contourExtraction2StepsToolStripMenuItem";
            this.contourExtraction2StepsToolStripMenuItem.Text = "Contour extraction 2 steps";
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            // 
            // simpleBlobExtractorToolStripMenuItem
            // 
            this.simpleBlobExtractorToolStripMenuItem.Name = "simpleBlobExtractorToolStripMenuItem";
            this.simpleBlobExtractorToolStripMenuItem.Text = "Simple Blob Extractor";
            this.simpleBlobExtractorToolStripMenuItem.Click += new System.EventHandler(this.simpleBlobExtractorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            // 
            // executeFilterToolStripMenuItem
            // 
            this.executeFilterToolStripMenuItem.Name = "executeFilterToolStripMenuItem";
            this.executeFilterToolStripMenuItem.Text = "Execute Filter";
            this.executeFilterToolStripMenuItem.Click += new System.EventHandler(this.executeFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            // 
            // moduloToolStripMenuItem
            // 
            this.moduloToolStripMenuItem.Name = "moduloToolStripMenuItem";
            this.moduloToolStripMenuItem.Text = "Modulo";
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            // 
            // dToolStripMenuItem
            // 
            this.dToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createAnaglyphToolStripMenuItem,
            this.disparityMapToolStripMenuItem,
            this.extractAnaglyphToolStripMenuItem,
            this.toolStripMenuItem28,
            this.open3dPicToolStripMenuItem,
            this.depthmapToolStripMenuItem,
            this.extractDisparityMapToolStripMenuItem,
            this.extractLeftRightJPSToolStripMenuItem,
            this.deanaglyphToolStripMenuItem,
            this.extractLeftRightInterlacedToolStripMenuItem,
            this.interlacedToAnaglyphToolStripMenuItem});
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.dToolStripMenuItem.Text = "3D";
            // 
            // createAnaglyphToolStripMenuItem
            // 
            this.createAnaglyphToolStripMenuItem.Name = "createAnaglyphToolStripMenuItem";
            this.createAnaglyphToolStripMenuItem.Text = "Create Anaglyph";
            this.createAnaglyphToolStripMenuItem.Click += new System.EventHandler(this.createAnaglyphToolStripMenuItem_Click);
            // 
            // disparityMapToolStripMenuItem
            // 
            this.disparityMapToolStripMenuItem.Name = "disparityMapToolStripMenuItem";
            this.disparityMapToolStripMenuItem.Text = "Disparity Map";
            this.disparityMapToolStripMenuItem.Click += new System.EventHandler(this.disparityMapToolStripMenuItem_Click);
            // 
            // extractAnaglyphToolStripMenuItem
            // 
            this.extractAnaglyphToolStripMenuItem.Name = "extractAnaglyphToolStripMenuItem";
            this.extractAnaglyphToolStripMenuItem.Text = "Extract Anaglyph";
            this.extractAnaglyphToolStripMenuItem.Click += new System.EventHandler(this.extractAnaglyphToolStripMenuItem_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            // 
            // open3dPicToolStripMenuItem
            // 
            this.open3dPicToolStripMenuItem.Name = "open3dPicToolStripMenuItem";
            this.open3dPicToolStripMenuItem.Text = "Open 3D Pic";
            this.open3dPicToolStripMenuItem.Click += new System.EventHandler(this.open3dPicToolStripMenuItem_Click);
            // 
            // newWindowopenCopyToolStripMenuItem
            // 
            this.newWindowopenCopyToolStripMenuItem.Name = "newWindowopenCopyToolStripMenuItem";
            this.newWindowopenCopyToolStripMenuItem.Text = "New Window: Open Copy";
            this.newWindowopenCopyToolStripMenuItem.Click += new System.EventHandler(this.copyToNewWindowToolStripMenuItem_Click);
            // 
            // newWindowlastLoadedToolStripMenuItem
            // 
            this.newWindowlastLoadedToolStripMenuItem.Name = "newWindowlastLoadedToolStripMenuItem";
            this.newWindowlastLoadedToolStripMenuItem.Text = "New Window: Last Loaded";
            this.newWindowlastLoadedToolStripMenuItem.Click += new System.EventHandler(this.lastLoadedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            // 
            // sameSizeToolStripMenuItem
            // 
            this.sameSizeToolStripMenuItem.Name = "sameSizeToolStripMenuItem";
            this.sameSizeToolStripMenuItem.Text = "Same Size";
            // 
            // sameWidthToolStripMenuItem
            // 
            this.sameWidthToolStripMenuItem.Name = "sameWidthToolStripMenuItem";
            this.sameWidthToolStripMenuItem.Text = "Same Width";
            // 
            // sameHeightToolStripMenuItem
            // 
            this.sameHeightToolStripMenuItem.Name = "sameHeightToolStripMenuItem";
            this.sameHeightToolStripMenuItem.Text = "Same Height";
            // 
            // colorFilterToolStripMenuItem
            // 
            this.colorFilterToolStripMenuItem.Name = "colorFilterToolStripMenuItem";
            this.colorFilterToolStripMenuItem.Text = "Color Filter";
            this.colorFilterToolStripMenuItem.Click += new System.EventHandler(this.colorFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            // 
            // reexecutePreviousFilterToolStripMenuItem
            // 
            this.reexecutePreviousFilterToolStripMenuItem.Name = "reexecutePreviousFilterToolStripMenuItem";
            this.reexecutePreviousFilterToolStripMenuItem.Text = "Reexecute Previous Filter";
            // 
            // lowpassHighpassEdgesToolStripMenuItem
            // 
            this.lowpassHighpassEdgesToolStripMenuItem.Name = "lowpassHighpassEdgesToolStripMenuItem";
            this.lowpassHighpassEdgesToolStripMenuItem.Text = "Lowpass Highpass Edges";
            // 
            // quadrilateralDistorsionToolStripMenuItem
            // 
            this.quadrilateralDistorsionToolStripMenuItem.Name = "quadrilateralDistorsionToolStripMenuItem";
            this.quadrilateralDistorsionToolStripMenuItem.Text = "Quadrilateral Distorsion";
            // 
            // lensDistorsionToolStripMenuItem
            // 
            this.lensDistorsionToolStripMenuItem.Name = "lensDistorsionToolStripMenuItem";
            this.lensDistorsionToolStripMenuItem.Text = "Lens Distorsion";
            // 
            // warpToolStripMenuItem
            // 
            this.warpToolStripMenuItem.Name = "warpToolStripMenuItem";
            this.warpToolStripMenuItem.Text = "Warp";
            // 
            // unsharpMaskToolStripMenuItem
            // 
            this.unsharpMaskToolStripMenuItem.Name = "unsharpMaskToolStripMenuItem";
            this.unsharpMaskToolStripMenuItem.Text = "Unsharp Mask";
            // 
            // convolutionToolStripMenuItem1
            // 
            this.convolutionToolStripMenuItem1.Name = "convolutionToolStripMenuItem1";
            this.convolutionToolStripMenuItem1.Text = "Convolution";
            this.convolutionToolStripMenuItem1.Click += new System.EventHandler(this.convolutionToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            // 
            // depthmapToolStripMenuItem
            // 
            this.depthmapToolStripMenuItem.Name = "depthmapToolStripMenuItem";
            this.depthmapToolStripMenuItem.Text = "Depthmap";
            // 
            // trajkovicToolStripMenuItem
            // 
            this.trajkovicToolStripMenuItem.Name = "trajkovicToolStripMenuItem";
            this.trajkovicToolStripMenuItem.Text = "Trajkovic";
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            // 
            // imageLayoutToolStripMenuItem
            // 
            this.imageLayoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomToolStripMenuItem,
            this.stretchToolStripMenuItem,
            this.noneToolStripMenuItem,
            this.centerToolStripMenuItem,
            this.tileToolStripMenuItem});
            this.imageLayoutToolStripMenuItem.Name = "imageLayoutToolStripMenuItem";
            this.imageLayoutToolStripMenuItem.Text = "Image Layout";
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Text = "Zoom";
            // 
            // stretchToolStripMenuItem
            // 
            this.stretchToolStripMenuItem.Name = "stretchToolStripMenuItem";
            this.stretchToolStripMenuItem.Text = "Stretch";
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            this.noneToolStripMenuItem.Text = "None";
            // 
            // centerToolStripMenuItem
            // 
            this.centerToolStripMenuItem.Name = "centerToolStripMenuItem";
            this.centerToolStripMenuItem.Text = "Center";
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            this.tileToolStripMenuItem.Text = "Tile";
            // 
            // interpolationModeToolStripMenuItem
            // 
            this.interpolationModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem1,
            this.bicubicToolStripMenuItem,
            this.defaultToolStripMenuItem,
            this.bilinearToolStripMenuItem,
            this.nearestNeighbourToolStripMenuItem,
            this.highQualityBilinearToolStripMenuItem,
            this.highQualityBicubicToolStripMenuItem,
            this.lowToolStripMenuItem,
            this.highToolStripMenuItem});
            this.interpolationModeToolStripMenuItem.Name = "interpolationModeToolStripMenuItem";
            this.interpolationModeToolStripMenuItem.Text = "Interpolation Mode";
            // 
            // noneToolStripMenuItem1
            // 
            this.noneToolStripMenuItem1.Name = "noneToolStripMenuItem1";
            this.noneToolStripMenuItem1.Text = "None";
            // 
            // bicubicToolStripMenuItem
            // 
            this.bicubicToolStripMenuItem.Name = "bicubicToolStripMenuItem";
            this.bicubicToolStripMenuItem.Text = "Bicubic";
            // 
            // defaultToolStripMenuItem
            // 
            this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
            this.defaultToolStripMenuItem.Text = "Default";
            // 
            // bilinearToolStripMenuItem
            // 
            this.bilinearToolStripMenuItem.Name = "bilinearToolStripMenuItem";
            this.bilinearToolStripMenuItem.Text = "Bilinear";
            // 
            // nearestNeighbourToolStripMenuItem
            // 
            this.nearestNeighbourToolStripMenuItem.Name = "nearestNeighbourToolStripMenuItem";
            this.nearestNeighbourToolStripMenuItem.Text = "Nearest Neighbour";
            // 
            // highQualityBilinearToolStripMenuItem
            // 
            this.highQualityBilinearToolStripMenuItem.Name = "highQualityBilinearToolStripMenuItem";
            this.highQualityBilinearToolStripMenuItem.Text = "High Quality Bilinear";
            // 
            // highQualityBicubicToolStripMenuItem
            // 
            this.highQualityBicubicToolStripMenuItem.Name = "highQualityBicubicToolStripMenuItem";
            this.highQualityBicubicToolStripMenuItem.Text = "High Quality Bicubic";
            // 
            // lowToolStripMenuItem
            // 
            this.lowToolStripMenuItem.Name = "lowToolStripMenuItem";
            this.lowToolStripMenuItem.Text = "Low";
            // 
            // highToolStripMenuItem
            // 
            this.highToolStripMenuItem.Name = "highToolStripMenuItem";
            this.highToolStripMenuItem.Text = "High";
            // 
            // analysisToolStripMenuItem
            // 
            this.analysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analyseToolStripMenuItem,
            this.imageToolStripMenuItem,
            this.histogrammToolStripMenuItem,
            this.histogrammToolStripMenuItem1,
            this.createHistogramToolStripMenuItem,
            this.toolStripMenuItem24,
            this.luminanceProfileToolStripMenuItem,
            this.brightnessGradientLeftRightToolStripMenuItem,
            this.helligkeitsprofilLinksrechtsToolStripMenuItem,
            this.sättigungsprofilToolStripMenuItem,
            this.hueProfilToolStripMenuItem,
            this.farbprofilToolStripMenuItem,
            this.hueKreuzToolStripMenuItem,
            this.farbKreuzToolStripMenuItem,
            this.toolStripMenuItem33,
            this.helligkeitsVerlaufToolStripMenuItem,
            this.sättigungsVerlaufToolStripMenuItem,
            this.hueVedrlaufToolStripMenuItem,
            this.farbVerlaufToolStripMenuItem1,
            this.luminanzToolStripMenuItem,
            this.toolStripMenuItem32,
            this.crossingToolStripMenuItem,
            this.distanzToolStripMenuItem,
            this.matchingAlgorithmsToolStripMenuItem});
            this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
            this.analysisToolStripMenuItem.Text = "Analysis";
            // 
            // analyseToolStripMenuItem
            // 
            this.analyseToolStripMenuItem.Name = "analyseToolStripMenuItem";
            this.analyseToolStripMenuItem.Text = "Analyse";
            this.analyseToolStripMenuItem.Click += new System.EventHandler(this.analyseToolStripMenuItem_Click);
            // 
            // extractDisparityMapToolStripMenuItem
            // 
            this.extractDisparityMapToolStripMenuItem.Name = "extractDisparityMapToolStripMenuItem";
            this.extractDisparityMapToolStripMenuItem.Text = "Extract Disparity Map";
            this.extractDisparityMapToolStripMenuItem.Click += new System.EventHandler(this.extractDisparityMapToolStripMenuItem_Click);
            // 
            // extractLeftRightJPSToolStripMenuItem
            // 
            this.extractLeftRightJPSToolStripMenuItem.Name = "extractLeftRightJPSToolStripMenuItem";
            this.extractLeftRightJPSToolStripMenuItem.Text = "Extract Left Right JPS";
            this.extractLeftRightJPSToolStripMenuItem.Click += new System.EventHandler(this.extractLeftRightJPSToolStripMenuItem_Click);
            // 
            // deanaglyphToolStripMenuItem
            // 
            this.deanaglyphToolStripMenuItem.Name = "deanaglyphToolStripMenuItem";
            this.deanaglyphToolStripMenuItem.Text = "Deanaglyph";
            this.deanaglyphToolStripMenuItem.Click += new System.EventHandler(this.deanaglyphToolStripMenuItem_Click);
            // 
            // updateFilterlistToolStripMenuItem
            // 
            this.updateFilterlistToolStripMenuItem.Name = "updateFilterlistToolStripMenuItem";
            this.updateFilterlistToolStripMenuItem.Text = "Update Filterlist";
            this.updateFilterlistToolStripMenuItem.Click += new System.EventHandler(this.updateFilterlistToolStripMenuItem_Click);
            // 
            // minimizeAllToolStripMenuItem
            // 
            this.minimizeAllToolStripMenuItem.Name = "minimizeAllToolStripMenuItem";
            this.minimizeAllToolStripMenuItem.Text = "Minimize All";
            this.minimizeAllToolStripMenuItem.Click += new System.EventHandler(this.minimizeAllToolStripMenuItem_Click);
            // 
            // maximizeAllToolStripMenuItem
            // 
            this.maximizeAllToolStripMenuItem.Name = "maximizeAllToolStripMenuItem";
            this.maximizeAllToolStripMenuItem.Text = "Maximize All";
            this.maximizeAllToolStripMenuItem.Click += new System.EventHandler(this.maximizeAllToolStripMenuItem_Click);
            // 
            // normalSizeToolStripMenuItem
            // 
            this.normalSizeToolStripMenuItem.Name = "normalSizeToolStripMenuItem";
            this.normalSizeToolStripMenuItem.Text = "Normal Size";
            this.normalSizeToolStripMenuItem.Click += new System.EventHandler(this.normalSizeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            // 
            // sameColorValuesToolStripMenuItem
            // 
            this.sameColorValuesToolStripMenuItem.Name = "sameColorValuesToolStripMenuItem";
            this.sameColorValuesToolStripMenuItem.Text = "Same Color Values";
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            // 
            // base64FL2IBarcodeToolStripMenuItem
            // 
            this.base64FL2IBarcodeToolStripMenuItem.Name = "base64FL2IBarcodeToolStripMenuItem";
            this.base64FL2IBarcodeToolStripMenuItem.Text = "Base64 FL2I barcode";
            this.base64FL2IBarcodeToolStripMenuItem.Click += new System.EventHandler(this.base64FL2IBarcodeToolStripMenuItem_Click);
            // 
            // gaussianUnsharpSubToolStripMenuItem
            // 
            this.gaussianUnsharpSubToolStripMenuItem.Name = "gaussianUnsharpSubToolStripMenuItem";
            this.gaussianUnsharpSubToolStripMenuItem.Text = "Gaussian Unsharp Sub";
            // 
            // lineDetectorToolStripMenuItem
            // 
            this.lineDetectorToolStripMenuItem.Name = "lineDetectorToolStripMenuItem";
            this.lineDetectorToolStripMenuItem.Text = "Line Detector";
            // 
            // filter2ToolStripMenuItem
            // 
            this.filter2ToolStripMenuItem.Name = "filter2ToolStripMenuItem";
            this.filter2ToolStripMenuItem.Text = "Filter2";
            // 
            // colorToolStripMenuItem
            // 
            this.colorToolStripMenuItem.Name = "colorToolStripMenuItem";
            this.colorToolStripMenuItem.Text = "Color";
            // 
            // variationsToolStripMenuItem
            // 
            this.variationsToolStripMenuItem.Name = "variationsToolStripMenuItem";
            this.variationsToolStripMenuItem.Text = "Variations";
            this.variationsToolStripMenuItem.Click += new System.EventHandler(this.variationsToolStripMenuItem_Click);
            // 
            // cutFromMaskToolStripMenuItem
            // 
            this.cutFromMaskToolStripMenuItem.Name = "cutFromMaskToolStripMenuItem";
            this.cutFromMaskToolStripMenuItem.Text = "Cut From Mask";
            // 
            // rGBFilter22xToolStripMenuItem
            // 
            this.rGBFilter22xToolStripMenuItem.Name = "rGBFilter22xToolStripMenuItem";
            this.rGBFilter22xToolStripMenuItem.Text = "RGB filter 2x2";
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            // 
            // redoLastCommandToolStripMenuItem
            // 
            this.redoLastCommandToolStripMenuItem.Name = "redoLastCommandToolStripMenuItem";
            this.redoLastCommandToolStripMenuItem.Text = "Redo Last Command";
            this.redoLastCommandToolStripMenuItem.Click += new System.EventHandler(this.redoLastCommandToolStripMenuItem_Click);
            // 
            // commandListToolStripMenuItem
            // 
            this.commandListToolStripMenuItem.Name = "commandListToolStripMenuItem";
            this.commandListToolStripMenuItem.Text = "Command List";
            // 
            // openLastLoadedToolStripMenuItem
            // 
            this.openLastLoadedToolStripMenuItem.Name = "openLastLoadedToolStripMenuItem";
            this.openLastLoadedToolStripMenuItem.Text = "Open Last Loaded";
            this.openLastLoadedToolStripMenuItem.Click += new System.EventHandler(this.openIToolStripMenuItem_Click);
            // 
            // openLastSavedToolStripMenuItem
            // 
            this.openLastSavedToolStripMenuItem.Name = "openLastSavedToolStripMenuItem";
            this.openLastSavedToolStripMenuItem.Text = "Open Last Saved";
            // 
            // adjustBrightnessToolStripMenuItem
            // 
            this.adjustBrightnessToolStripMenuItem.Name = "adjustBrightnessToolStripMenuItem";
            this.adjustBrightnessToolStripMenuItem.Text = "Adjust Brightness";
            this.adjustBrightnessToolStripMenuItem.Click += new System.EventHandler(this.adjustBrightnessToolStripMenuItem_Click);
            // 
            // adjustBrightnessToolStripMenuItem1
            // 
            this.adjustBrightnessToolStripMenuItem1.Name = "adjustBrightnessToolStripMenuItem1";
            this.adjustBrightnessToolStripMenuItem1.Text = "Adjust Brightness";
            this.adjustBrightnessToolStripMenuItem1.Click += new System.EventHandler(this.adjustBrightnessToolStripMenuItem_Click);
            // 
            // variableThresholdToolStripMenuItem
            // 
            this.variableThresholdToolStripMenuItem.Name = "variableThresholdToolStripMenuItem";
            this.variableThresholdToolStripMenuItem.Text = "Variable Threshold";
            // 
            // autoCropAnalyseModeToolStripMenuItem
            // 
            this.autoCropAnalyseModeToolStripMenuItem.Name = "autoCropAnalyseModeToolStripMenuItem";
            this.autoCropAnalyseModeToolStripMenuItem.Text = "Auto Crop Analyse Mode";
            // 
            // openFromUrlToolStripMenuItem
            // 
            this.openFromUrlToolStripMenuItem.Name = "openFromUrlToolStripMenuItem";
            this.openFromUrlToolStripMenuItem.Text = "Open from URL...";
            this.openFromUrlToolStripMenuItem.Click += new System.EventHandler(this.onlineToolStripMenuItem1_Click);
            // 
            // seamcarvingToolStripMenuItem
            // 
            this.seamcarvingToolStripMenuItem.Name = "seamcarvingToolStripMenuItem";
            this.seamcarvingToolStripMenuItem.Text = "Seamcarving";
            // 
            // toolStripMenuItem35
            // 
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            // 
            // openVideoToolStripMenuItem
            // 
            this.openVideoToolStripMenuItem.Name = "openVideoToolStripMenuItem";
            this.openVideoToolStripMenuItem.Text = "Open Video";
            this.openVideoToolStripMenuItem.Click += new System.EventHandler(this.videoToolStripMenuItem1_Click);
            // 
            // videoToolStripMenuItem
            // 
            this.videoToolStripMenuItem.Name = "videoToolStripMenuItem";
            this.videoToolStripMenuItem.Text = "Video";
            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            // 
            // examplesToolStripMenuItem
            // 
            this.examplesToolStripMenuItem.Name = "examplesToolStripMenuItem";
            this.examplesToolStripMenuItem.Text = "Examples";
            // 
            // extractLeftRightInterlacedToolStripMenuItem
            // 
            this.extractLeftRightInterlacedToolStripMenuItem.Name = "extractLeftRightInterlacedToolStripMenuItem";
            this.extractLeftRightInterlacedToolStripMenuItem.Text = "Extract Left Right Interlaced";
            this.extractLeftRightInterlacedToolStripMenuItem.Click += new System.EventHandler(this.extractLeftRightInterlacedToolStripMenuItem_Click);
            // 
            // interlacedToAnaglyphToolStripMenuItem
            // 
            this.interlacedToAnaglyphToolStripMenuItem.Name = "interlacedToAnaglyphToolStripMenuItem";
            this.interlacedToAnaglyphToolStripMenuItem.Text = "Interlaced To Anaglyph";
            this.interlacedToAnaglyphToolStripMenuItem.Click += new System.EventHandler(this.interlacedToAnaglyphToolStripMenuItem_Click);
            // 
            // sISThresholdToolStripMenuItem
            // 
            this.sISThresholdToolStripMenuItem.Name = "sISThresholdToolStripMenuItem";
            this.sISThresholdToolStripMenuItem.Text = "SIS threshold";
            this.sISThresholdToolStripMenuItem.Click += new System.EventHandler(this.sISThresholdToolStripMenuItem_Click);
            // 
            // variationalThresholdToolStripMenuItem
            // 
            this.variationalThresholdToolStripMenuItem.Name = "variationalThresholdToolStripMenuItem";
            this.variationalThresholdToolStripMenuItem.Text = "Variational Threshold";
            this.variationalThresholdToolStripMenuItem.Click += new System.EventHandler(this.variationalThresholdToolStripMenuItem_Click);
            // 
            // hysteresisThresholdToolStripMenuItem
            // 
            this.hysteresisThresholdToolStripMenuItem.Name = "hysteresisThresholdToolStripMenuItem";
            this.hysteresisThresholdToolStripMenuItem.Text = "Hysteresis Threshold";
            this.hysteresisThresholdToolStripMenuItem.Click += new System.EventHandler(this.hysteresisThresholdToolStripMenuItem_Click);
            // 
            // environmentThresholdToolStripMenuItem
            // 
            this.environmentThresholdToolStripMenuItem.Name = "environmentThresholdToolStripMenuItem";
            this.environmentThresholdToolStripMenuItem.Text = "Environment Threshold";
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            this.toolStripMenuItem37.Text = "Image statistics";
            this.toolStripMenuItem37.Click += new System.EventHandler(this.imageStatisticsToolStripMenuItem_Click);
            // 
            // imageToolStripMenuItem
            // 
            this.imageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageInfoToolStripMenuItem,
            this.toolStripMenuItem37});
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Text = "Image";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.cbMisc);
            this.Controls.Add(this.cbColorBlobExtractor);
            this.Controls.Add(this.cbTest);
            this.Controls.Add(this.cbTest2);
            this.Controls.Add(this.cbTest3);
            this.Controls.Add(this.cbTest4);
            this.Controls.Add(this.cbTest5);
            this.Controls.Add(this.cbTest6);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "ImageRecognition2";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
