/*
 * Hosts two fractal tools behind one borderless tabbed window: L-system rewriting with turtle
 * drawing, and iterated function system point plotting. The L-system side checks rules and an
 * axiom through an LSystem object and starts its rewriting. It learns of completion only through
 * the FHand event, whose status string ("rewriting", "rewfailed", "drawing", "drawfailed") decides
 * which buttons come back and whether str or picFracBitmap changes. Draw needs a finished rewrite:
 * it asks simdraw for a fitted magnification and start point, may override them for zoom clicks,
 * then calls Paint. The IFS side needs Set to fill ifsPreferences before Draw starts a worker
 * thread running one of four colouring loops. Those loops touch ifsBmp only through Invoke on the
 * UI thread and hand control back through onIFSfinish.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing.Drawing2D;
using System.Threading;

namespace LSATF
{
	/// <summary>
	/// Main application form.
	/// </summary>
	public class mainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnMin;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage lsystab;
		private XCtrls.BitmapButton LSbtnAddRule;
		private XCtrls.BitmapButton LSbtnRemRule;
		private System.Windows.Forms.Label lbStart;
		private System.Windows.Forms.Label lbLoop;
		private System.Windows.Forms.PictureBox picbxFrac;
		private System.Windows.Forms.Label lbDS;
		private System.Windows.Forms.Label lbDA;
		private PJLControls.ColorPicker colorPick;
		private XCtrls.BitmapButton LSbtnStart;
		private XCtrls.BitmapButton LSbtnDraw;
		private XCtrls.BitmapButton LSbtnSave;
		private XCtrls.BitmapButton LSbtnLoad;
		private System.Windows.Forms.SaveFileDialog saveLsys;
		private System.Windows.Forms.OpenFileDialog openLsys;
		private GotXtraCC.XtraProgressBar xtraPBar;
		private System.Windows.Forms.StatusBarPanel stbarPan1;
		private System.Windows.Forms.StatusBarPanel stbarIan;
		private System.Windows.Forms.StatusBarPanel stbarUom;
		private System.Windows.Forms.StatusBarPanel stbarPan2;
		private XCtrls.BitmapButton LSbtnClear;
		private System.Windows.Forms.ColumnHeader headerRules;
		private System.Windows.Forms.TextBox tbaddrule;
		private XCtrls.BitmapButton LSbtnMag;
		private XCtrls.BitmapButton LSbtnMin;
		private System.Windows.Forms.Label lbTitle;
		private PJLControls.ColorPicker LScolorPickBack;
		private System.Windows.Forms.ListView ruleslist;
		private System.Windows.Forms.TextBox tbStartSymbol;
		private PJLControls.ColorPicker colorPick2;
		private System.Windows.Forms.NumericUpDown LSupDown;
		private System.Windows.Forms.NumericUpDown numLoops;
		private System.Windows.Forms.NumericUpDown numDS;
		private System.Windows.Forms.NumericUpDown numDA;
		private XCtrls.BitmapButton LSbtnImgSave;
		private System.Windows.Forms.StatusBarPanel stbarStartPan;
		private System.Windows.Forms.StatusBarPanel stbarMidPan;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage aflineTab;
		private System.Windows.Forms.StatusBar statusBar;
		private XCtrls.BitmapButton AFbtnDraw;
		private XCtrls.BitmapButton AFbtnSet;
		private System.Windows.Forms.PictureBox picBoxAF;
		private System.Windows.Forms.TabPage tabWelcome;
		private XCtrls.BitmapButton AFbtnSave;
		private XCtrls.BitmapButton AFbtnStop;
		private XCtrls.BitmapButton btnStartLS;
		private XCtrls.BitmapButton btnStartIFS;
		private System.Windows.Forms.Panel panelLSstart;
		private System.Windows.Forms.Label startLBtit;
		private System.Windows.Forms.Panel panelStartIFS;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label startLBbody;
		private System.Windows.Forms.Label labelIFSbody;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAFSalgo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown AFscale;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label AFlbPosition;
		private System.Windows.Forms.TabPage tabHelp;
		private myBrowser myBrowser1;
		private XCtrls.BitmapButton btnStartHelp;
		private XCtrls.BitmapButton LSbtnStop;
		private System.Windows.Forms.DomainUpDown LSalgo;

		// Class Private Vars
		private LSystem lsystem;// instance of LSystem class
		/// <summary>
		/// Wraps xtraPBar; a new one is made on every Start and every Draw, and it stays null until
		/// the first of these, which the null check in emptyClearAll allows for.
		/// </summary>
		private ProgressBar pb;// instance class of progress bar
		/// <summary>
		/// Symbols produced by the last finished rewrite, taken in the "rewriting" event; null
		/// before any rewrite, so Draw returns silently until then.
		/// </summary>
		private ArrayList str=null;  // Arraylist for rewriting result
		/// <summary>
		/// Target of the L-system drawing; Draw replaces it, the "drawing" event swaps in a flipped
		/// clone, and the background picker paints over it.
		/// </summary>
		private Bitmap picFracBitmap;// instance of bitmap class
		/// <summary>
		/// IFS canvas, read and written only by bget and bset on the UI thread; each IFS Draw
		/// replaces it and disposes the previous one.
		/// </summary>
		private Bitmap ifsBmp;
		/// <summary>
		/// Cached size of ifsBmp so the worker loops can bounds-check points without calling into
		/// the bitmap from their own thread.
		/// </summary>
		private int bWidth;
		private int bHeight;
		/// <summary>
		/// Current L-system zoom; 0 means "not yet zooming", in which case Draw seeds it from
		/// simdraw's fitted value, and once seeded it never drops below 5.
		/// </summary>
		private int magnify=0;
		/// <summary>
		/// Step used by the + and - buttons; kept equal to LSupDown, which runs from 5 to 30 in
		/// steps of 5.
		/// </summary>
		private int magnifactor=0;
		/// <summary>
		/// Pixels per IFS unit, always AFscale times 5; the starting 500 matches AFscale's default
		/// of 100.
		/// </summary>
		private int scalex=500, scaley=500;
		private Color scolor;
		private Color ecolor;
		/// <summary>
		/// Pixel offset of the IFS origin; 0,0 means "unset" and AFbtnDraw_Click then centres it,
		/// while a double click on the picture sets it explicitly.
		/// </summary>
		private int shiftx=0, shifty=0;
		/// <summary>
		/// Settings from the IfsPref dialog, read by key: "matrix" (ArrayList), "iterations"
		/// (long), "color1" and "color2" (colour names); null until Set is used.
		/// </summary>
		private Hashtable ifsPreferences=null;
		/// <summary>
		/// ARGB ints from the ColorList dialog, refilled before the fixed sequence and fixed step
		/// algorithms run.
		/// </summary>
		private ArrayList carr;
		/// <summary>
		/// The single IFS worker; AFbtnDraw is disabled while it runs, so only one is started at a
		/// time.
		/// </summary>
		private Thread ifsThread;
		private System.Windows.Forms.PictureBox picBoxWel1;
		private System.Windows.Forms.PictureBox picBoxWel2;
		private System.Windows.Forms.PictureBox picBoxWelTitle;

		/// <summary>
		/// These three delegate types let the worker thread call bget, bset and pinvalidate through
		/// Invoke so that every bitmap and control access runs on the UI thread.
		/// </summary>
		delegate Color BmpGet(int x, int y);
		delegate void BmpSet(int x, int y, Color c);
		delegate void PicBoxInvalidate();


		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shows the splash, builds the controls, then wires the events and values the designer
		/// code does not set.
		/// </summary>
		public mainForm()
		{
			// show splash
			Welcome.showFadeOut();
	
			// Required for Windows Form Designer support
			InitializeComponent();
			// ValueChanged fires only on later edits, so the designer's starting value (10) is
			// copied here by hand.
			magnifactor=Convert.ToInt32(LSupDown.Value);

			// other init
			lbTitle.Text="Welcome to LSATF";
			LScolorPickBack.ColorChanged+=new PJLControls.ColorChangedEventHandler(LScolorPickBack_ColorChanged);
			xtraPBar.TextContentShown=GotXtraCC.XtraProgressBar.TextShown.NoText;

			btnStartLS.MouseEnter+=new EventHandler(btnStartLS_MouseEnter);
			btnStartLS.MouseLeave+=new EventHandler(btnStartLS_MouseLeave);
			btnStartIFS.MouseEnter+=new EventHandler(btnStartIFS_MouseEnter);
			btnStartIFS.MouseLeave+=new EventHandler(btnStartIFS_MouseLeave);

			// help
			myBrowser1.URL=Application.StartupPath+@"\help\index.html";
			// The help page is resolved from the executable's folder, unlike the images in
			// mainForm_Load, which use relative names.
			myBrowser1.Navigate();

		}

		/// <summary>
		/// Decorates the window, then calls emptyClearAll, which creates the LSystem object that
		/// every L-system handler uses; nothing on that tab works before this runs.
		/// </summary>
		private void mainForm_Load(object sender, EventArgs e){

			try{
				// create background gradient
				Graphics graph=this.CreateGraphics();
			
				// The gradient is painted straight onto the form surface through CreateGraphics,
				// not kept in a bitmap or Paint handler.
				Rectangle rect=this.ClientRectangle;
				LinearGradientBrush backGrad=new LinearGradientBrush(rect,Color.Black,Color.FromArgb(33,60,25),LinearGradientMode.Vertical);
				graph.FillRectangle(backGrad,this.ClientRectangle);
				backGrad.Dispose();
				graph.Dispose();
			
				// create background for tab control
				Bitmap mapp=new Bitmap("tabback.gif");
				// The bitmap loaded from disk is held in file so it can be disposed once new
				// Bitmap(Image, Size) has made a scaled copy the size of the form.
				Bitmap file=mapp;
				mapp=new Bitmap(mapp,new Size(this.Width,this.Height));
				file.Dispose();
				// The same scaled bitmap is shared by three tab pages, so it is not disposed here.
				lsystab.BackgroundImage=mapp;
				aflineTab.BackgroundImage=mapp;
				tabWelcome.BackgroundImage=mapp;

				picBoxWel1.Image=Image.FromFile("ifs.gif");
				picBoxWel2.Image=Image.FromFile("lsys.gif");
				
				// Same load, scale and dispose steps, this time sized to the title picture box.
				Bitmap tmap=new Bitmap("tit.gif");
				file=tmap;
				tmap=new Bitmap(tmap,new Size(picBoxWelTitle.Width,picBoxWelTitle.Height));
				file.Dispose();
				picBoxWelTitle.Image=tmap;

			}catch{
				 // The image names are relative, so they resolve against the current working
				 // directory; any failure in the block lands here and loading carries on without
				 // the images.
				 MessageBox.Show("Missing Application Background Layout Files."+
				 	"\nPlease reinstall application and try again.","Error",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

			//initial clear		
			emptyClearAll();
			
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mainForm));
			this.btnExit = new System.Windows.Forms.Button();
			this.btnMin = new System.Windows.Forms.Button();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabWelcome = new System.Windows.Forms.TabPage();
			this.picBoxWelTitle = new System.Windows.Forms.PictureBox();
			this.picBoxWel2 = new System.Windows.Forms.PictureBox();
			this.picBoxWel1 = new System.Windows.Forms.PictureBox();
			this.btnStartHelp = new XCtrls.BitmapButton();
			this.panelLSstart = new System.Windows.Forms.Panel();
			this.startLBbody = new System.Windows.Forms.Label();
			this.startLBtit = new System.Windows.Forms.Label();
			this.panelStartIFS = new System.Windows.Forms.Panel();
			this.labelIFSbody = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnStartIFS = new XCtrls.BitmapButton();
			this.btnStartLS = new XCtrls.BitmapButton();
			this.lsystab = new System.Windows.Forms.TabPage();
			this.LSalgo = new System.Windows.Forms.DomainUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.LSbtnStop = new XCtrls.BitmapButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numDA = new System.Windows.Forms.NumericUpDown();
			this.numDS = new System.Windows.Forms.NumericUpDown();
			this.numLoops = new System.Windows.Forms.NumericUpDown();
			this.LSbtnImgSave = new XCtrls.BitmapButton();
			this.LSupDown = new System.Windows.Forms.NumericUpDown();
			this.colorPick2 = new PJLControls.ColorPicker();
			this.LScolorPickBack = new PJLControls.ColorPicker();
			this.LSbtnMin = new XCtrls.BitmapButton();
			this.LSbtnMag = new XCtrls.BitmapButton();
			this.LSbtnClear = new XCtrls.BitmapButton();
			this.LSbtnLoad = new XCtrls.BitmapButton();
			this.LSbtnSave = new XCtrls.BitmapButton();
			this.LSbtnDraw = new XCtrls.BitmapButton();
			this.LSbtnStart = new XCtrls.BitmapButton();
			this.LSbtnRemRule = new XCtrls.BitmapButton();
			this.LSbtnAddRule = new XCtrls.BitmapButton();
			this.colorPick = new PJLControls.ColorPicker();
			this.lbDA = new System.Windows.Forms.Label();
			this.lbDS = new System.Windows.Forms.Label();
			this.picbxFrac = new System.Windows.Forms.PictureBox();
			this.lbLoop = new System.Windows.Forms.Label();
			this.lbStart = new System.Windows.Forms.Label();
			this.tbStartSymbol = new System.Windows.Forms.TextBox();
			this.tbaddrule = new System.Windows.Forms.TextBox();
			this.ruleslist = new System.Windows.Forms.ListView();
			this.headerRules = new System.Windows.Forms.ColumnHeader();
			this.xtraPBar = new GotXtraCC.XtraProgressBar();
			this.aflineTab = new System.Windows.Forms.TabPage();
			this.AFlbPosition = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.AFscale = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAFSalgo = new System.Windows.Forms.ComboBox();
			this.AFbtnStop = new XCtrls.BitmapButton();
			this.AFbtnSave = new XCtrls.BitmapButton();
			this.picBoxAF = new System.Windows.Forms.PictureBox();
			this.AFbtnSet = new XCtrls.BitmapButton();
			this.AFbtnDraw = new XCtrls.BitmapButton();
			this.tabHelp = new System.Windows.Forms.TabPage();
			this.myBrowser1 = new myBrowser();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.stbarStartPan = new System.Windows.Forms.StatusBarPanel();
			this.stbarPan1 = new System.Windows.Forms.StatusBarPanel();
			this.stbarPan2 = new System.Windows.Forms.StatusBarPanel();
			this.stbarMidPan = new System.Windows.Forms.StatusBarPanel();
			this.stbarUom = new System.Windows.Forms.StatusBarPanel();
			this.stbarIan = new System.Windows.Forms.StatusBarPanel();
			this.lbTitle = new System.Windows.Forms.Label();
			this.saveLsys = new System.Windows.Forms.SaveFileDialog();
			this.openLsys = new System.Windows.Forms.OpenFileDialog();
			this.tabs.SuspendLayout();
			this.tabWelcome.SuspendLayout();
			this.panelLSstart.SuspendLayout();
			this.panelStartIFS.SuspendLayout();
			this.lsystab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLoops)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LSupDown)).BeginInit();
			this.aflineTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AFscale)).BeginInit();
			this.tabHelp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stbarStartPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarPan1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarPan2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarMidPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarUom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarIan)).BeginInit();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
			this.btnExit.Location = new System.Drawing.Point(896, 8);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(20, 20);
			this.btnExit.TabIndex = 1;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnMin
			// 
			this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMin.Image = ((System.Drawing.Image)(resources.GetObject("btnMin.Image")));
			this.btnMin.Location = new System.Drawing.Point(872, 8);
			this.btnMin.Name = "btnMin";
			this.btnMin.Size = new System.Drawing.Size(20, 20);
			this.btnMin.TabIndex = 2;
			this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
			// 
			// tabs
			// 
			this.tabs.Alignment = System.Windows.Forms.TabAlignment.Left;
			this.tabs.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tabs.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.tabWelcome,
																			   this.lsystab,
																			   this.aflineTab,
																			   this.tabHelp});
			this.tabs.HotTrack = true;
			this.tabs.ItemSize = new System.Drawing.Size(20, 23);
			this.tabs.Location = new System.Drawing.Point(16, 48);
			this.tabs.Multiline = true;
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(896, 600);
			this.tabs.TabIndex = 0;
			this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
			// 
			// tabWelcome
			// 
			this.tabWelcome.BackColor = System.Drawing.Color.Black;
			this.tabWelcome.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.picBoxWelTitle,
																					 this.picBoxWel2,
																					 this.picBoxWel1,
																					 this.btnStartHelp,
																					 this.panelLSstart,
																					 this.panelStartIFS,
																					 this.btnStartIFS,
																					 this.btnStartLS});
			this.tabWelcome.Location = new System.Drawing.Point(27, 4);
			this.tabWelcome.Name = "tabWelcome";
			this.tabWelcome.Size = new System.Drawing.Size(865, 592);
			this.tabWelcome.TabIndex = 2;
			this.tabWelcome.Text = "Welcome";
			// 
			// picBoxWelTitle
			// 
			this.picBoxWelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.picBoxWelTitle.BackColor = System.Drawing.Color.Transparent;
			this.picBoxWelTitle.Location = new System.Drawing.Point(368, 24);
			this.picBoxWelTitle.Name = "picBoxWelTitle";
			this.picBoxWelTitle.Size = new System.Drawing.Size(400, 264);
			this.picBoxWelTitle.TabIndex = 7;
			this.picBoxWelTitle.TabStop = false;
			// 
			// picBoxWel2
			// 
			this.picBoxWel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBoxWel2.Location = new System.Drawing.Point(64, 40);
			this.picBoxWel2.Name = "picBoxWel2";
			this.picBoxWel2.Size = new System.Drawing.Size(200, 236);
			this.picBoxWel2.TabIndex = 6;
			this.picBoxWel2.TabStop = false;
			// 
			// picBoxWel1
			// 
			this.picBoxWel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.picBoxWel1.BackColor = System.Drawing.Color.Transparent;
			this.picBoxWel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBoxWel1.Location = new System.Drawing.Point(376, 320);
			this.picBoxWel1.Name = "picBoxWel1";
			this.picBoxWel1.Size = new System.Drawing.Size(298, 263);
			this.picBoxWel1.TabIndex = 5;
			this.picBoxWel1.TabStop = false;
			// 
			// btnStartHelp
			// 
			this.btnStartHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStartHelp.BackColor = System.Drawing.Color.Black;
			this.btnStartHelp.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnStartHelp.FocusRectangleEnabled = true;
			this.btnStartHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.btnStartHelp.ForeColor = System.Drawing.Color.White;
			this.btnStartHelp.Image = null;
			this.btnStartHelp.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnStartHelp.ImageBorderEnabled = true;
			this.btnStartHelp.ImageDropShadow = true;
			this.btnStartHelp.ImageFocused = null;
			this.btnStartHelp.ImageInactive = null;
			this.btnStartHelp.ImageMouseOver = null;
			this.btnStartHelp.ImageNormal = null;
			this.btnStartHelp.ImagePressed = null;
			this.btnStartHelp.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnStartHelp.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnStartHelp.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnStartHelp.Location = new System.Drawing.Point(688, 552);
			this.btnStartHelp.Name = "btnStartHelp";
			this.btnStartHelp.OffsetPressedContent = true;
			this.btnStartHelp.Padding = 5;
			this.btnStartHelp.Size = new System.Drawing.Size(168, 24);
			this.btnStartHelp.StretchImage = false;
			this.btnStartHelp.TabIndex = 2;
			this.btnStartHelp.Text = "Help";
			this.btnStartHelp.TextDropShadow = true;
			this.btnStartHelp.Click += new System.EventHandler(this.btnStartHelp_Click);
			// 
			// panelLSstart
			// 
			this.panelLSstart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelLSstart.BackColor = System.Drawing.Color.Transparent;
			this.panelLSstart.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.startLBbody,
																					   this.startLBtit});
			this.panelLSstart.Location = new System.Drawing.Point(16, 376);
			this.panelLSstart.Name = "panelLSstart";
			this.panelLSstart.Size = new System.Drawing.Size(344, 208);
			this.panelLSstart.TabIndex = 3;
			this.panelLSstart.Visible = false;
			// 
			// startLBbody
			// 
			this.startLBbody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.startLBbody.BackColor = System.Drawing.Color.Transparent;
			this.startLBbody.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.startLBbody.ForeColor = System.Drawing.Color.Lime;
			this.startLBbody.Location = new System.Drawing.Point(8, 48);
			this.startLBbody.Name = "startLBbody";
			this.startLBbody.Size = new System.Drawing.Size(328, 184);
			this.startLBbody.TabIndex = 1;
			this.startLBbody.Text = "An L-system is a formal grammar (a set of rules and symbols) most famously used t" +
				"o model the growth processes of plant development, though able to model the morp" +
				"hology of a variety of organisms. L-systems were introduced and developed in 196" +
				"8 by the Hungarian theoretical biologist and botanist Aristid Lindenmayer (1925-" +
				"1989).";
			// 
			// startLBtit
			// 
			this.startLBtit.BackColor = System.Drawing.Color.Transparent;
			this.startLBtit.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.startLBtit.ForeColor = System.Drawing.Color.Lime;
			this.startLBtit.Location = new System.Drawing.Point(16, 16);
			this.startLBtit.Name = "startLBtit";
			this.startLBtit.Size = new System.Drawing.Size(112, 23);
			this.startLBtit.TabIndex = 0;
			this.startLBtit.Text = "L-Systems";
			// 
			// panelStartIFS
			// 
			this.panelStartIFS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelStartIFS.BackColor = System.Drawing.Color.Transparent;
			this.panelStartIFS.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.labelIFSbody,
																						this.label2});
			this.panelStartIFS.Location = new System.Drawing.Point(24, 368);
			this.panelStartIFS.Name = "panelStartIFS";
			this.panelStartIFS.Size = new System.Drawing.Size(328, 208);
			this.panelStartIFS.TabIndex = 4;
			this.panelStartIFS.Visible = false;
			// 
			// labelIFSbody
			// 
			this.labelIFSbody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelIFSbody.BackColor = System.Drawing.Color.Transparent;
			this.labelIFSbody.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.labelIFSbody.ForeColor = System.Drawing.Color.Lime;
			this.labelIFSbody.Location = new System.Drawing.Point(32, 72);
			this.labelIFSbody.Name = "labelIFSbody";
			this.labelIFSbody.Size = new System.Drawing.Size(288, 208);
			this.labelIFSbody.TabIndex = 1;
			this.labelIFSbody.Text = "One of the most common ways of generating fractals is as the fixed attractor set " +
				"of an iterated function system. Each IFS consists of affine transformations invo" +
				"lving rotations, scalings by a constant ratio, and translations.";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label2.ForeColor = System.Drawing.Color.Lime;
			this.label2.Location = new System.Drawing.Point(24, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(344, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Iterated Function Systems";
			// 
			// btnStartIFS
			// 
			this.btnStartIFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStartIFS.BackColor = System.Drawing.Color.Black;
			this.btnStartIFS.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnStartIFS.FocusRectangleEnabled = true;
			this.btnStartIFS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.btnStartIFS.ForeColor = System.Drawing.Color.White;
			this.btnStartIFS.Image = null;
			this.btnStartIFS.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnStartIFS.ImageBorderEnabled = true;
			this.btnStartIFS.ImageDropShadow = true;
			this.btnStartIFS.ImageFocused = null;
			this.btnStartIFS.ImageInactive = null;
			this.btnStartIFS.ImageMouseOver = null;
			this.btnStartIFS.ImageNormal = null;
			this.btnStartIFS.ImagePressed = null;
			this.btnStartIFS.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnStartIFS.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnStartIFS.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnStartIFS.Location = new System.Drawing.Point(688, 392);
			this.btnStartIFS.Name = "btnStartIFS";
			this.btnStartIFS.OffsetPressedContent = true;
			this.btnStartIFS.Padding = 5;
			this.btnStartIFS.Size = new System.Drawing.Size(168, 56);
			this.btnStartIFS.StretchImage = false;
			this.btnStartIFS.TabIndex = 1;
			this.btnStartIFS.Text = "Iterated Function Systems";
			this.btnStartIFS.TextDropShadow = true;
			this.btnStartIFS.Click += new System.EventHandler(this.btnStartIFS_Click);
			// 
			// btnStartLS
			// 
			this.btnStartLS.BackColor = System.Drawing.Color.Black;
			this.btnStartLS.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnStartLS.FocusRectangleEnabled = true;
			this.btnStartLS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.btnStartLS.ForeColor = System.Drawing.Color.White;
			this.btnStartLS.Image = null;
			this.btnStartLS.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnStartLS.ImageBorderEnabled = true;
			this.btnStartLS.ImageDropShadow = true;
			this.btnStartLS.ImageFocused = null;
			this.btnStartLS.ImageInactive = null;
			this.btnStartLS.ImageMouseOver = null;
			this.btnStartLS.ImageNormal = null;
			this.btnStartLS.ImagePressed = null;
			this.btnStartLS.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnStartLS.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnStartLS.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnStartLS.Location = new System.Drawing.Point(80, 296);
			this.btnStartLS.Name = "btnStartLS";
			this.btnStartLS.OffsetPressedContent = true;
			this.btnStartLS.Padding = 5;
			this.btnStartLS.Size = new System.Drawing.Size(168, 56);
			this.btnStartLS.StretchImage = false;
			this.btnStartLS.TabIndex = 0;
			this.btnStartLS.Text = "L-Systems";
			this.btnStartLS.TextDropShadow = true;
			this.btnStartLS.Click += new System.EventHandler(this.btnStartLS_Click);
			// 
			// lsystab
			// 
			this.lsystab.BackColor = System.Drawing.Color.Black;
			this.lsystab.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.LSalgo,
																				  this.label6,
																				  this.LSbtnStop,
																				  this.label4,
																				  this.label3,
																				  this.numDA,
																				  this.numDS,
																				  this.numLoops,
																				  this.LSbtnImgSave,
																				  this.LSupDown,
																				  this.colorPick2,
																				  this.LScolorPickBack,
																				  this.LSbtnMin,
																				  this.LSbtnMag,
																				  this.LSbtnClear,
																				  this.LSbtnLoad,
																				  this.LSbtnSave,
																				  this.LSbtnDraw,
																				  this.LSbtnStart,
																				  this.LSbtnRemRule,
																				  this.LSbtnAddRule,
																				  this.colorPick,
																				  this.lbDA,
																				  this.lbDS,
																				  this.picbxFrac,
																				  this.lbLoop,
																				  this.lbStart,
																				  this.tbStartSymbol,
																				  this.tbaddrule,
																				  this.ruleslist,
																				  this.xtraPBar});
			this.lsystab.ForeColor = System.Drawing.Color.White;
			this.lsystab.Location = new System.Drawing.Point(27, 4);
			this.lsystab.Name = "lsystab";
			this.lsystab.Size = new System.Drawing.Size(865, 592);
			this.lsystab.TabIndex = 0;
			this.lsystab.Text = "L-Systems";
			// 
			// LSalgo
			// 
			this.LSalgo.Items.Add("unsafe");
			this.LSalgo.Items.Add("fast");
			this.LSalgo.Location = new System.Drawing.Point(176, 344);
			this.LSalgo.Name = "LSalgo";
			this.LSalgo.ReadOnly = true;
			this.LSalgo.Size = new System.Drawing.Size(72, 21);
			this.LSalgo.TabIndex = 28;
			this.LSalgo.Text = "Rewrite Algo.";
			// 
			// label6
			// 
			this.label6.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.label6.Location = new System.Drawing.Point(600, 552);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 32);
			this.label6.TabIndex = 27;
			this.label6.Text = "Zoom:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LSbtnStop
			// 
			this.LSbtnStop.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnStop.FocusRectangleEnabled = true;
			this.LSbtnStop.Image = null;
			this.LSbtnStop.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnStop.ImageBorderEnabled = true;
			this.LSbtnStop.ImageDropShadow = true;
			this.LSbtnStop.ImageFocused = null;
			this.LSbtnStop.ImageInactive = null;
			this.LSbtnStop.ImageMouseOver = null;
			this.LSbtnStop.ImageNormal = null;
			this.LSbtnStop.ImagePressed = null;
			this.LSbtnStop.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnStop.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnStop.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnStop.Location = new System.Drawing.Point(176, 456);
			this.LSbtnStop.Name = "LSbtnStop";
			this.LSbtnStop.OffsetPressedContent = true;
			this.LSbtnStop.Padding = 5;
			this.LSbtnStop.Size = new System.Drawing.Size(72, 23);
			this.LSbtnStop.StretchImage = false;
			this.LSbtnStop.TabIndex = 26;
			this.LSbtnStop.Text = "Stop";
			this.LSbtnStop.TextDropShadow = true;
			this.LSbtnStop.Click += new System.EventHandler(this.LSbtnStop_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.label4.Location = new System.Drawing.Point(24, 552);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 25;
			this.label4.Text = "Background Colour:";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.label3.Location = new System.Drawing.Point(24, 472);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 24;
			this.label3.Text = "Colour:";
			// 
			// numDA
			// 
			this.numDA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.numDA.Location = new System.Drawing.Point(80, 432);
			this.numDA.Maximum = new System.Decimal(new int[] {
																  360,
																  0,
																  0,
																  0});
			this.numDA.Name = "numDA";
			this.numDA.Size = new System.Drawing.Size(64, 27);
			this.numDA.TabIndex = 11;
			this.numDA.Value = new System.Decimal(new int[] {
																90,
																0,
																0,
																0});
			// 
			// numDS
			// 
			this.numDS.DecimalPlaces = 3;
			this.numDS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.numDS.Increment = new System.Decimal(new int[] {
																	5,
																	0,
																	0,
																	131072});
			this.numDS.Location = new System.Drawing.Point(80, 392);
			this.numDS.Maximum = new System.Decimal(new int[] {
																  999,
																  0,
																  0,
																  196608});
			this.numDS.Minimum = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  65536});
			this.numDS.Name = "numDS";
			this.numDS.Size = new System.Drawing.Size(64, 27);
			this.numDS.TabIndex = 9;
			this.numDS.Value = new System.Decimal(new int[] {
																6,
																0,
																0,
																65536});
			// 
			// numLoops
			// 
			this.numLoops.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.numLoops.Location = new System.Drawing.Point(80, 352);
			this.numLoops.Maximum = new System.Decimal(new int[] {
																	 15,
																	 0,
																	 0,
																	 0});
			this.numLoops.Minimum = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.numLoops.Name = "numLoops";
			this.numLoops.Size = new System.Drawing.Size(64, 27);
			this.numLoops.TabIndex = 7;
			this.numLoops.Value = new System.Decimal(new int[] {
																   2,
																   0,
																   0,
																   0});
			// 
			// LSbtnImgSave
			// 
			this.LSbtnImgSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LSbtnImgSave.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnImgSave.FocusRectangleEnabled = true;
			this.LSbtnImgSave.Image = null;
			this.LSbtnImgSave.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnImgSave.ImageBorderEnabled = true;
			this.LSbtnImgSave.ImageDropShadow = true;
			this.LSbtnImgSave.ImageFocused = null;
			this.LSbtnImgSave.ImageInactive = null;
			this.LSbtnImgSave.ImageMouseOver = null;
			this.LSbtnImgSave.ImageNormal = null;
			this.LSbtnImgSave.ImagePressed = null;
			this.LSbtnImgSave.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnImgSave.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnImgSave.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnImgSave.Location = new System.Drawing.Point(512, 560);
			this.LSbtnImgSave.Name = "LSbtnImgSave";
			this.LSbtnImgSave.OffsetPressedContent = true;
			this.LSbtnImgSave.Padding = 5;
			this.LSbtnImgSave.StretchImage = false;
			this.LSbtnImgSave.TabIndex = 19;
			this.LSbtnImgSave.Text = "Image Save";
			this.LSbtnImgSave.TextDropShadow = true;
			this.LSbtnImgSave.Click += new System.EventHandler(this.LSbtnImgSave_Click);
			// 
			// LSupDown
			// 
			this.LSupDown.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LSupDown.Increment = new System.Decimal(new int[] {
																	   5,
																	   0,
																	   0,
																	   0});
			this.LSupDown.Location = new System.Drawing.Point(640, 560);
			this.LSupDown.Maximum = new System.Decimal(new int[] {
																	 30,
																	 0,
																	 0,
																	 0});
			this.LSupDown.Minimum = new System.Decimal(new int[] {
																	 5,
																	 0,
																	 0,
																	 0});
			this.LSupDown.Name = "LSupDown";
			this.LSupDown.Size = new System.Drawing.Size(48, 21);
			this.LSupDown.TabIndex = 20;
			this.LSupDown.Value = new System.Decimal(new int[] {
																   10,
																   0,
																   0,
																   0});
			this.LSupDown.ValueChanged += new System.EventHandler(this.LSupDown_ValueChanged);
			// 
			// colorPick2
			// 
			this.colorPick2._Text = "Color";
			this.colorPick2.Color = System.Drawing.Color.Firebrick;
			this.colorPick2.ColorSet = PJLControls.ColorSet.Palette256;
			this.colorPick2.CustomColors = new System.Drawing.Color[] {
																		  System.Drawing.Color.White,
																		  System.Drawing.Color.Black,
																		  System.Drawing.Color.DimGray,
																		  System.Drawing.Color.Gray,
																		  System.Drawing.Color.Silver,
																		  System.Drawing.Color.RosyBrown,
																		  System.Drawing.Color.IndianRed,
																		  System.Drawing.Color.Brown,
																		  System.Drawing.Color.Firebrick,
																		  System.Drawing.Color.Maroon,
																		  System.Drawing.Color.DarkRed,
																		  System.Drawing.Color.Red,
																		  System.Drawing.Color.Tomato,
																		  System.Drawing.Color.OrangeRed,
																		  System.Drawing.Color.Chocolate,
																		  System.Drawing.Color.SaddleBrown,
																		  System.Drawing.Color.DarkOrange,
																		  System.Drawing.Color.Goldenrod,
																		  System.Drawing.Color.Gold,
																		  System.Drawing.Color.Olive,
																		  System.Drawing.Color.Yellow,
																		  System.Drawing.Color.YellowGreen,
																		  System.Drawing.Color.ForestGreen,
																		  System.Drawing.Color.Green,
																		  System.Drawing.Color.MediumSpringGreen,
																		  System.Drawing.Color.LightSeaGreen,
																		  System.Drawing.Color.SkyBlue,
																		  System.Drawing.Color.RoyalBlue,
																		  System.Drawing.Color.SteelBlue,
																		  System.Drawing.Color.Navy,
																		  System.Drawing.Color.Blue,
																		  System.Drawing.Color.Indigo,
																		  System.Drawing.Color.Magenta,
																		  System.Drawing.Color.HotPink,
																		  System.Drawing.Color.Crimson};
			this.colorPick2.DisplayColorName = true;
			this.colorPick2.Location = new System.Drawing.Point(24, 488);
			this.colorPick2.Name = "colorPick2";
			this.colorPick2.Size = new System.Drawing.Size(120, 19);
			this.colorPick2.TabIndex = 12;
			// 
			// LScolorPickBack
			// 
			this.LScolorPickBack._Text = "Color";
			this.LScolorPickBack.Color = System.Drawing.Color.White;
			this.LScolorPickBack.ColorSet = PJLControls.ColorSet.Palette256;
			this.LScolorPickBack.CustomColors = new System.Drawing.Color[] {
																			   System.Drawing.Color.White,
																			   System.Drawing.Color.Black,
																			   System.Drawing.Color.DimGray,
																			   System.Drawing.Color.Gray,
																			   System.Drawing.Color.Silver,
																			   System.Drawing.Color.RosyBrown,
																			   System.Drawing.Color.IndianRed,
																			   System.Drawing.Color.Brown,
																			   System.Drawing.Color.Firebrick,
																			   System.Drawing.Color.Maroon,
																			   System.Drawing.Color.DarkRed,
																			   System.Drawing.Color.Red,
																			   System.Drawing.Color.Tomato,
																			   System.Drawing.Color.OrangeRed,
																			   System.Drawing.Color.Chocolate,
																			   System.Drawing.Color.SaddleBrown,
																			   System.Drawing.Color.DarkOrange,
																			   System.Drawing.Color.Goldenrod,
																			   System.Drawing.Color.Gold,
																			   System.Drawing.Color.Olive,
																			   System.Drawing.Color.Yellow,
																			   System.Drawing.Color.YellowGreen,
																			   System.Drawing.Color.ForestGreen,
																			   System.Drawing.Color.Green,
																			   System.Drawing.Color.MediumSpringGreen,
																			   System.Drawing.Color.LightSeaGreen,
																			   System.Drawing.Color.SkyBlue,
																			   System.Drawing.Color.RoyalBlue,
																			   System.Drawing.Color.SteelBlue,
																			   System.Drawing.Color.Navy,
																			   System.Drawing.Color.Blue,
																			   System.Drawing.Color.Indigo,
																			   System.Drawing.Color.Magenta,
																			   System.Drawing.Color.HotPink,
																			   System.Drawing.Color.Crimson};
			this.LScolorPickBack.DisplayColorName = true;
			this.LScolorPickBack.Location = new System.Drawing.Point(24, 568);
			this.LScolorPickBack.Name = "LScolorPickBack";
			this.LScolorPickBack.Size = new System.Drawing.Size(120, 19);
			this.LScolorPickBack.TabIndex = 14;
			// 
			// LSbtnMin
			// 
			this.LSbtnMin.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LSbtnMin.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnMin.FocusRectangleEnabled = true;
			this.LSbtnMin.Image = null;
			this.LSbtnMin.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnMin.ImageBorderEnabled = true;
			this.LSbtnMin.ImageDropShadow = true;
			this.LSbtnMin.ImageFocused = null;
			this.LSbtnMin.ImageInactive = null;
			this.LSbtnMin.ImageMouseOver = null;
			this.LSbtnMin.ImageNormal = null;
			this.LSbtnMin.ImagePressed = null;
			this.LSbtnMin.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnMin.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnMin.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnMin.Location = new System.Drawing.Point(736, 560);
			this.LSbtnMin.Name = "LSbtnMin";
			this.LSbtnMin.OffsetPressedContent = true;
			this.LSbtnMin.Padding = 5;
			this.LSbtnMin.Size = new System.Drawing.Size(24, 23);
			this.LSbtnMin.StretchImage = false;
			this.LSbtnMin.TabIndex = 22;
			this.LSbtnMin.Text = "-";
			this.LSbtnMin.TextDropShadow = true;
			this.LSbtnMin.Click += new System.EventHandler(this.LSbtnMin_Click);
			// 
			// LSbtnMag
			// 
			this.LSbtnMag.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LSbtnMag.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnMag.FocusRectangleEnabled = true;
			this.LSbtnMag.Image = null;
			this.LSbtnMag.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnMag.ImageBorderEnabled = true;
			this.LSbtnMag.ImageDropShadow = true;
			this.LSbtnMag.ImageFocused = null;
			this.LSbtnMag.ImageInactive = null;
			this.LSbtnMag.ImageMouseOver = null;
			this.LSbtnMag.ImageNormal = null;
			this.LSbtnMag.ImagePressed = null;
			this.LSbtnMag.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnMag.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnMag.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnMag.Location = new System.Drawing.Point(704, 560);
			this.LSbtnMag.Name = "LSbtnMag";
			this.LSbtnMag.OffsetPressedContent = true;
			this.LSbtnMag.Padding = 5;
			this.LSbtnMag.Size = new System.Drawing.Size(24, 23);
			this.LSbtnMag.StretchImage = false;
			this.LSbtnMag.TabIndex = 21;
			this.LSbtnMag.Text = "+";
			this.LSbtnMag.TextDropShadow = true;
			this.LSbtnMag.Click += new System.EventHandler(this.LSbtnMag_Click);
			// 
			// LSbtnClear
			// 
			this.LSbtnClear.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LSbtnClear.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnClear.FocusRectangleEnabled = true;
			this.LSbtnClear.Image = null;
			this.LSbtnClear.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnClear.ImageBorderEnabled = true;
			this.LSbtnClear.ImageDropShadow = true;
			this.LSbtnClear.ImageFocused = null;
			this.LSbtnClear.ImageInactive = null;
			this.LSbtnClear.ImageMouseOver = null;
			this.LSbtnClear.ImageNormal = null;
			this.LSbtnClear.ImagePressed = null;
			this.LSbtnClear.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnClear.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnClear.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnClear.Location = new System.Drawing.Point(776, 560);
			this.LSbtnClear.Name = "LSbtnClear";
			this.LSbtnClear.OffsetPressedContent = true;
			this.LSbtnClear.Padding = 5;
			this.LSbtnClear.StretchImage = false;
			this.LSbtnClear.TabIndex = 23;
			this.LSbtnClear.Text = "Clear";
			this.LSbtnClear.TextDropShadow = true;
			this.LSbtnClear.Click += new System.EventHandler(this.LSbtnClear_Click);
			// 
			// LSbtnLoad
			// 
			this.LSbtnLoad.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.LSbtnLoad.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnLoad.FocusRectangleEnabled = true;
			this.LSbtnLoad.Image = null;
			this.LSbtnLoad.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnLoad.ImageBorderEnabled = true;
			this.LSbtnLoad.ImageDropShadow = true;
			this.LSbtnLoad.ImageFocused = null;
			this.LSbtnLoad.ImageInactive = null;
			this.LSbtnLoad.ImageMouseOver = null;
			this.LSbtnLoad.ImageNormal = null;
			this.LSbtnLoad.ImagePressed = null;
			this.LSbtnLoad.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnLoad.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnLoad.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnLoad.Location = new System.Drawing.Point(176, 504);
			this.LSbtnLoad.Name = "LSbtnLoad";
			this.LSbtnLoad.OffsetPressedContent = true;
			this.LSbtnLoad.Padding = 5;
			this.LSbtnLoad.Size = new System.Drawing.Size(72, 23);
			this.LSbtnLoad.StretchImage = false;
			this.LSbtnLoad.TabIndex = 16;
			this.LSbtnLoad.Text = "Load";
			this.LSbtnLoad.TextDropShadow = true;
			this.LSbtnLoad.Click += new System.EventHandler(this.LSbtnLoad_Click);
			// 
			// LSbtnSave
			// 
			this.LSbtnSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.LSbtnSave.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnSave.FocusRectangleEnabled = true;
			this.LSbtnSave.Image = null;
			this.LSbtnSave.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnSave.ImageBorderEnabled = true;
			this.LSbtnSave.ImageDropShadow = true;
			this.LSbtnSave.ImageFocused = null;
			this.LSbtnSave.ImageInactive = null;
			this.LSbtnSave.ImageMouseOver = null;
			this.LSbtnSave.ImageNormal = null;
			this.LSbtnSave.ImagePressed = null;
			this.LSbtnSave.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnSave.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnSave.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnSave.Location = new System.Drawing.Point(176, 536);
			this.LSbtnSave.Name = "LSbtnSave";
			this.LSbtnSave.OffsetPressedContent = true;
			this.LSbtnSave.Padding = 5;
			this.LSbtnSave.Size = new System.Drawing.Size(72, 23);
			this.LSbtnSave.StretchImage = false;
			this.LSbtnSave.TabIndex = 17;
			this.LSbtnSave.Text = "Save";
			this.LSbtnSave.TextDropShadow = true;
			this.LSbtnSave.Click += new System.EventHandler(this.LSbtnSave_Click);
			// 
			// LSbtnDraw
			// 
			this.LSbtnDraw.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnDraw.FocusRectangleEnabled = true;
			this.LSbtnDraw.Image = null;
			this.LSbtnDraw.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnDraw.ImageBorderEnabled = true;
			this.LSbtnDraw.ImageDropShadow = true;
			this.LSbtnDraw.ImageFocused = null;
			this.LSbtnDraw.ImageInactive = null;
			this.LSbtnDraw.ImageMouseOver = null;
			this.LSbtnDraw.ImageNormal = null;
			this.LSbtnDraw.ImagePressed = null;
			this.LSbtnDraw.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnDraw.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnDraw.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnDraw.Location = new System.Drawing.Point(176, 408);
			this.LSbtnDraw.Name = "LSbtnDraw";
			this.LSbtnDraw.OffsetPressedContent = true;
			this.LSbtnDraw.Padding = 5;
			this.LSbtnDraw.Size = new System.Drawing.Size(72, 23);
			this.LSbtnDraw.StretchImage = false;
			this.LSbtnDraw.TabIndex = 15;
			this.LSbtnDraw.Text = "Draw";
			this.LSbtnDraw.TextDropShadow = true;
			this.LSbtnDraw.Click += new System.EventHandler(this.LSbtnDraw_Click);
			// 
			// LSbtnStart
			// 
			this.LSbtnStart.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnStart.FocusRectangleEnabled = true;
			this.LSbtnStart.Image = null;
			this.LSbtnStart.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnStart.ImageBorderEnabled = true;
			this.LSbtnStart.ImageDropShadow = true;
			this.LSbtnStart.ImageFocused = null;
			this.LSbtnStart.ImageInactive = null;
			this.LSbtnStart.ImageMouseOver = null;
			this.LSbtnStart.ImageNormal = null;
			this.LSbtnStart.ImagePressed = null;
			this.LSbtnStart.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnStart.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnStart.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnStart.Location = new System.Drawing.Point(176, 376);
			this.LSbtnStart.Name = "LSbtnStart";
			this.LSbtnStart.OffsetPressedContent = true;
			this.LSbtnStart.Padding = 5;
			this.LSbtnStart.Size = new System.Drawing.Size(72, 23);
			this.LSbtnStart.StretchImage = false;
			this.LSbtnStart.TabIndex = 14;
			this.LSbtnStart.Text = "Start";
			this.LSbtnStart.TextDropShadow = true;
			this.LSbtnStart.Click += new System.EventHandler(this.LSbtnStart_Click);
			// 
			// LSbtnRemRule
			// 
			this.LSbtnRemRule.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnRemRule.FocusRectangleEnabled = true;
			this.LSbtnRemRule.Image = null;
			this.LSbtnRemRule.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnRemRule.ImageBorderEnabled = true;
			this.LSbtnRemRule.ImageDropShadow = true;
			this.LSbtnRemRule.ImageFocused = null;
			this.LSbtnRemRule.ImageInactive = null;
			this.LSbtnRemRule.ImageMouseOver = null;
			this.LSbtnRemRule.ImageNormal = null;
			this.LSbtnRemRule.ImagePressed = null;
			this.LSbtnRemRule.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnRemRule.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnRemRule.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnRemRule.Location = new System.Drawing.Point(200, 264);
			this.LSbtnRemRule.Name = "LSbtnRemRule";
			this.LSbtnRemRule.OffsetPressedContent = true;
			this.LSbtnRemRule.Padding = 5;
			this.LSbtnRemRule.StretchImage = false;
			this.LSbtnRemRule.TabIndex = 3;
			this.LSbtnRemRule.Text = "Remove Rule";
			this.LSbtnRemRule.TextDropShadow = true;
			this.LSbtnRemRule.Click += new System.EventHandler(this.LSbtnRemRule_Click);
			// 
			// LSbtnAddRule
			// 
			this.LSbtnAddRule.BorderColor = System.Drawing.Color.DarkBlue;
			this.LSbtnAddRule.FocusRectangleEnabled = true;
			this.LSbtnAddRule.Image = null;
			this.LSbtnAddRule.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.LSbtnAddRule.ImageBorderEnabled = true;
			this.LSbtnAddRule.ImageDropShadow = true;
			this.LSbtnAddRule.ImageFocused = null;
			this.LSbtnAddRule.ImageInactive = null;
			this.LSbtnAddRule.ImageMouseOver = null;
			this.LSbtnAddRule.ImageNormal = null;
			this.LSbtnAddRule.ImagePressed = null;
			this.LSbtnAddRule.InnerBorderColor = System.Drawing.Color.LightGray;
			this.LSbtnAddRule.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.LSbtnAddRule.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.LSbtnAddRule.Location = new System.Drawing.Point(120, 264);
			this.LSbtnAddRule.Name = "LSbtnAddRule";
			this.LSbtnAddRule.OffsetPressedContent = true;
			this.LSbtnAddRule.Padding = 5;
			this.LSbtnAddRule.StretchImage = false;
			this.LSbtnAddRule.TabIndex = 2;
			this.LSbtnAddRule.Text = "Add Rule";
			this.LSbtnAddRule.TextDropShadow = true;
			this.LSbtnAddRule.Click += new System.EventHandler(this.LSbtnAddRule_Click);
			// 
			// colorPick
			// 
			this.colorPick._Text = "Color";
			this.colorPick.ColorSet = PJLControls.ColorSet.Palette256;
			this.colorPick.CustomColors = new System.Drawing.Color[] {
																		 System.Drawing.Color.White,
																		 System.Drawing.Color.Black,
																		 System.Drawing.Color.DimGray,
																		 System.Drawing.Color.Gray,
																		 System.Drawing.Color.Silver,
																		 System.Drawing.Color.RosyBrown,
																		 System.Drawing.Color.IndianRed,
																		 System.Drawing.Color.Brown,
																		 System.Drawing.Color.Firebrick,
																		 System.Drawing.Color.Maroon,
																		 System.Drawing.Color.DarkRed,
																		 System.Drawing.Color.Red,
																		 System.Drawing.Color.Tomato,
																		 System.Drawing.Color.OrangeRed,
																		 System.Drawing.Color.Chocolate,
																		 System.Drawing.Color.SaddleBrown,
																		 System.Drawing.Color.DarkOrange,
																		 System.Drawing.Color.Goldenrod,
																		 System.Drawing.Color.Gold,
																		 System.Drawing.Color.Olive,
																		 System.Drawing.Color.Yellow,
																		 System.Drawing.Color.YellowGreen,
																		 System.Drawing.Color.ForestGreen,
																		 System.Drawing.Color.Green,
																		 System.Drawing.Color.MediumSpringGreen,
																		 System.Drawing.Color.LightSeaGreen,
																		 System.Drawing.Color.SkyBlue,
																		 System.Drawing.Color.RoyalBlue,
																		 System.Drawing.Color.SteelBlue,
																		 System.Drawing.Color.Navy,
																		 System.Drawing.Color.Blue,
																		 System.Drawing.Color.Indigo,
																		 System.Drawing.Color.Magenta,
																		 System.Drawing.Color.HotPink,
																		 System.Drawing.Color.Crimson};
			this.colorPick.DisplayColorName = true;
			this.colorPick.Location = new System.Drawing.Point(24, 520);
			this.colorPick.Name = "colorPick";
			this.colorPick.Size = new System.Drawing.Size(120, 19);
			this.colorPick.TabIndex = 13;
			// 
			// lbDA
			// 
			this.lbDA.BackColor = System.Drawing.Color.Transparent;
			this.lbDA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbDA.Location = new System.Drawing.Point(24, 432);
			this.lbDA.Name = "lbDA";
			this.lbDA.Size = new System.Drawing.Size(56, 23);
			this.lbDA.TabIndex = 10;
			this.lbDA.Text = "Angle:";
			// 
			// lbDS
			// 
			this.lbDS.BackColor = System.Drawing.Color.Transparent;
			this.lbDS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbDS.Location = new System.Drawing.Point(24, 392);
			this.lbDS.Name = "lbDS";
			this.lbDS.Size = new System.Drawing.Size(48, 23);
			this.lbDS.TabIndex = 8;
			this.lbDS.Text = "Size:";
			// 
			// picbxFrac
			// 
			this.picbxFrac.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.picbxFrac.BackColor = System.Drawing.Color.White;
			this.picbxFrac.Cursor = System.Windows.Forms.Cursors.Cross;
			this.picbxFrac.Location = new System.Drawing.Point(288, 16);
			this.picbxFrac.Name = "picbxFrac";
			this.picbxFrac.Size = new System.Drawing.Size(560, 528);
			this.picbxFrac.TabIndex = 9;
			this.picbxFrac.TabStop = false;
			this.picbxFrac.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbxFrac_MouseDown);
			// 
			// lbLoop
			// 
			this.lbLoop.BackColor = System.Drawing.Color.Transparent;
			this.lbLoop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbLoop.Location = new System.Drawing.Point(24, 352);
			this.lbLoop.Name = "lbLoop";
			this.lbLoop.Size = new System.Drawing.Size(56, 23);
			this.lbLoop.TabIndex = 6;
			this.lbLoop.Text = "Loops:";
			// 
			// lbStart
			// 
			this.lbStart.BackColor = System.Drawing.Color.Transparent;
			this.lbStart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbStart.Location = new System.Drawing.Point(24, 312);
			this.lbStart.Name = "lbStart";
			this.lbStart.Size = new System.Drawing.Size(56, 23);
			this.lbStart.TabIndex = 4;
			this.lbStart.Text = "Axiom:";
			// 
			// tbStartSymbol
			// 
			this.tbStartSymbol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tbStartSymbol.Location = new System.Drawing.Point(80, 304);
			this.tbStartSymbol.Name = "tbStartSymbol";
			this.tbStartSymbol.Size = new System.Drawing.Size(192, 27);
			this.tbStartSymbol.TabIndex = 5;
			this.tbStartSymbol.Text = "";
			// 
			// tbaddrule
			// 
			this.tbaddrule.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.tbaddrule.Location = new System.Drawing.Point(24, 224);
			this.tbaddrule.Name = "tbaddrule";
			this.tbaddrule.Size = new System.Drawing.Size(248, 27);
			this.tbaddrule.TabIndex = 1;
			this.tbaddrule.Text = "";
			// 
			// ruleslist
			// 
			this.ruleslist.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.ruleslist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.headerRules});
			this.ruleslist.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.ruleslist.FullRowSelect = true;
			this.ruleslist.GridLines = true;
			this.ruleslist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ruleslist.Location = new System.Drawing.Point(24, 16);
			this.ruleslist.MultiSelect = false;
			this.ruleslist.Name = "ruleslist";
			this.ruleslist.Size = new System.Drawing.Size(248, 184);
			this.ruleslist.TabIndex = 0;
			this.ruleslist.View = System.Windows.Forms.View.Details;
			// 
			// headerRules
			// 
			this.headerRules.Text = "Rules";
			this.headerRules.Width = 240;
			// 
			// xtraPBar
			// 
			this.xtraPBar.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.xtraPBar.BarColor1 = System.Drawing.Color.LightBlue;
			this.xtraPBar.BarColor2 = System.Drawing.Color.DarkBlue;
			this.xtraPBar.Location = new System.Drawing.Point(288, 560);
			this.xtraPBar.Name = "xtraPBar";
			this.xtraPBar.Size = new System.Drawing.Size(100, 16);
			this.xtraPBar.TabIndex = 18;
			this.xtraPBar.TextBegin = "";
			// 
			// aflineTab
			// 
			this.aflineTab.BackColor = System.Drawing.Color.Black;
			this.aflineTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.AFlbPosition,
																					this.label5,
																					this.AFscale,
																					this.label1,
																					this.cbAFSalgo,
																					this.AFbtnStop,
																					this.AFbtnSave,
																					this.picBoxAF,
																					this.AFbtnSet,
																					this.AFbtnDraw});
			this.aflineTab.Location = new System.Drawing.Point(27, 4);
			this.aflineTab.Name = "aflineTab";
			this.aflineTab.Size = new System.Drawing.Size(865, 592);
			this.aflineTab.TabIndex = 1;
			this.aflineTab.Text = "Iterated Function Systems";
			// 
			// AFlbPosition
			// 
			this.AFlbPosition.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.AFlbPosition.BackColor = System.Drawing.Color.Transparent;
			this.AFlbPosition.ForeColor = System.Drawing.Color.White;
			this.AFlbPosition.Location = new System.Drawing.Point(368, 560);
			this.AFlbPosition.Name = "AFlbPosition";
			this.AFlbPosition.Size = new System.Drawing.Size(152, 23);
			this.AFlbPosition.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(264, 560);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 9;
			this.label5.Text = "Scale:";
			// 
			// AFscale
			// 
			this.AFscale.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.AFscale.Location = new System.Drawing.Point(304, 560);
			this.AFscale.Minimum = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.AFscale.Name = "AFscale";
			this.AFscale.Size = new System.Drawing.Size(56, 21);
			this.AFscale.TabIndex = 8;
			this.AFscale.Value = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  0});
			this.AFscale.ValueChanged += new System.EventHandler(this.AFscale_ValueChanged);
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(8, 560);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "Colour Algo:";
			// 
			// cbAFSalgo
			// 
			this.cbAFSalgo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cbAFSalgo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAFSalgo.Items.AddRange(new object[] {
														   "Algorithm Intensity",
														   "Algorithm Fixed Sequence",
														   "Drawing Algorithm 2 Color",
														   "Algorithm Fixed Sequence Step"});
			this.cbAFSalgo.Location = new System.Drawing.Point(80, 560);
			this.cbAFSalgo.MaxDropDownItems = 4;
			this.cbAFSalgo.Name = "cbAFSalgo";
			this.cbAFSalgo.Size = new System.Drawing.Size(168, 20);
			this.cbAFSalgo.TabIndex = 6;
			// 
			// AFbtnStop
			// 
			this.AFbtnStop.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.AFbtnStop.BorderColor = System.Drawing.Color.DarkBlue;
			this.AFbtnStop.FocusRectangleEnabled = true;
			this.AFbtnStop.ForeColor = System.Drawing.Color.White;
			this.AFbtnStop.Image = null;
			this.AFbtnStop.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.AFbtnStop.ImageBorderEnabled = true;
			this.AFbtnStop.ImageDropShadow = true;
			this.AFbtnStop.ImageFocused = null;
			this.AFbtnStop.ImageInactive = null;
			this.AFbtnStop.ImageMouseOver = null;
			this.AFbtnStop.ImageNormal = null;
			this.AFbtnStop.ImagePressed = null;
			this.AFbtnStop.InnerBorderColor = System.Drawing.Color.LightGray;
			this.AFbtnStop.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.AFbtnStop.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.AFbtnStop.Location = new System.Drawing.Point(800, 560);
			this.AFbtnStop.Name = "AFbtnStop";
			this.AFbtnStop.OffsetPressedContent = true;
			this.AFbtnStop.Padding = 5;
			this.AFbtnStop.Size = new System.Drawing.Size(48, 23);
			this.AFbtnStop.StretchImage = false;
			this.AFbtnStop.TabIndex = 3;
			this.AFbtnStop.Text = "Stop";
			this.AFbtnStop.TextDropShadow = true;
			this.AFbtnStop.Click += new System.EventHandler(this.AFbtnStop_Click);
			// 
			// AFbtnSave
			// 
			this.AFbtnSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.AFbtnSave.BorderColor = System.Drawing.Color.DarkBlue;
			this.AFbtnSave.FocusRectangleEnabled = true;
			this.AFbtnSave.ForeColor = System.Drawing.Color.White;
			this.AFbtnSave.Image = null;
			this.AFbtnSave.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.AFbtnSave.ImageBorderEnabled = true;
			this.AFbtnSave.ImageDropShadow = true;
			this.AFbtnSave.ImageFocused = null;
			this.AFbtnSave.ImageInactive = null;
			this.AFbtnSave.ImageMouseOver = null;
			this.AFbtnSave.ImageNormal = null;
			this.AFbtnSave.ImagePressed = null;
			this.AFbtnSave.InnerBorderColor = System.Drawing.Color.LightGray;
			this.AFbtnSave.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.AFbtnSave.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.AFbtnSave.Location = new System.Drawing.Point(536, 560);
			this.AFbtnSave.Name = "AFbtnSave";
			this.AFbtnSave.OffsetPressedContent = true;
			this.AFbtnSave.Padding = 5;
			this.AFbtnSave.StretchImage = false;
			this.AFbtnSave.TabIndex = 0;
			this.AFbtnSave.Text = "Save Image";
			this.AFbtnSave.TextDropShadow = true;
			this.AFbtnSave.Click += new System.EventHandler(this.AFbtnSave_Click);
			// 
			// picBoxAF
			// 
			this.picBoxAF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.picBoxAF.Cursor = System.Windows.Forms.Cursors.Cross;
			this.picBoxAF.Location = new System.Drawing.Point(16, 16);
			this.picBoxAF.Name = "picBoxAF";
			this.picBoxAF.Size = new System.Drawing.Size(840, 536);
			this.picBoxAF.TabIndex = 5;
			this.picBoxAF.TabStop = false;
			this.picBoxAF.DoubleClick += new System.EventHandler(this.picBoxAF_DoubleClick);
			// 
			// AFbtnSet
			// 
			this.AFbtnSet.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.AFbtnSet.BorderColor = System.Drawing.Color.DarkBlue;
			this.AFbtnSet.FocusRectangleEnabled = true;
			this.AFbtnSet.ForeColor = System.Drawing.Color.White;
			this.AFbtnSet.Image = null;
			this.AFbtnSet.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.AFbtnSet.ImageBorderEnabled = true;
			this.AFbtnSet.ImageDropShadow = true;
			this.AFbtnSet.ImageFocused = null;
			this.AFbtnSet.ImageInactive = null;
			this.AFbtnSet.ImageMouseOver = null;
			this.AFbtnSet.ImageNormal = null;
			this.AFbtnSet.ImagePressed = null;
			this.AFbtnSet.InnerBorderColor = System.Drawing.Color.LightGray;
			this.AFbtnSet.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.AFbtnSet.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.AFbtnSet.Location = new System.Drawing.Point(624, 560);
			this.AFbtnSet.Name = "AFbtnSet";
			this.AFbtnSet.OffsetPressedContent = true;
			this.AFbtnSet.Padding = 5;
			this.AFbtnSet.StretchImage = false;
			this.AFbtnSet.TabIndex = 1;
			this.AFbtnSet.Text = "Set";
			this.AFbtnSet.TextDropShadow = true;
			this.AFbtnSet.Click += new System.EventHandler(this.AFbtnSet_Click);
			// 
			// AFbtnDraw
			// 
			this.AFbtnDraw.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.AFbtnDraw.BorderColor = System.Drawing.Color.DarkBlue;
			this.AFbtnDraw.FocusRectangleEnabled = true;
			this.AFbtnDraw.ForeColor = System.Drawing.Color.White;
			this.AFbtnDraw.Image = null;
			this.AFbtnDraw.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.AFbtnDraw.ImageBorderEnabled = true;
			this.AFbtnDraw.ImageDropShadow = true;
			this.AFbtnDraw.ImageFocused = null;
			this.AFbtnDraw.ImageInactive = null;
			this.AFbtnDraw.ImageMouseOver = null;
			this.AFbtnDraw.ImageNormal = null;
			this.AFbtnDraw.ImagePressed = null;
			this.AFbtnDraw.InnerBorderColor = System.Drawing.Color.LightGray;
			this.AFbtnDraw.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.AFbtnDraw.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.AFbtnDraw.Location = new System.Drawing.Point(712, 560);
			this.AFbtnDraw.Name = "AFbtnDraw";
			this.AFbtnDraw.OffsetPressedContent = true;
			this.AFbtnDraw.Padding = 5;
			this.AFbtnDraw.StretchImage = false;
			this.AFbtnDraw.TabIndex = 2;
			this.AFbtnDraw.Text = "Draw";
			this.AFbtnDraw.TextDropShadow = true;
			this.AFbtnDraw.Click += new System.EventHandler(this.AFbtnDraw_Click);
			// 
			// tabHelp
			// 
			this.tabHelp.BackColor = System.Drawing.Color.Black;
			this.tabHelp.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.myBrowser1});
			this.tabHelp.ForeColor = System.Drawing.Color.White;
			this.tabHelp.Location = new System.Drawing.Point(27, 4);
			this.tabHelp.Name = "tabHelp";
			this.tabHelp.Size = new System.Drawing.Size(865, 592);
			this.tabHelp.TabIndex = 3;
			this.tabHelp.Text = "Help";
			// 
			// myBrowser1
			// 
			this.myBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.myBrowser1.Location = new System.Drawing.Point(8, 8);
			this.myBrowser1.Name = "myBrowser1";
			this.myBrowser1.Size = new System.Drawing.Size(848, 568);
			this.myBrowser1.TabIndex = 0;
			this.myBrowser1.URL = "";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 666);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.stbarStartPan,
																						 this.stbarPan1,
																						 this.stbarPan2,
																						 this.stbarMidPan,
																						 this.stbarUom,
																						 this.stbarIan});
			this.statusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(928, 22);
			this.statusBar.SizingGrip = false;
			this.statusBar.TabIndex = 4;
			// 
			// stbarStartPan
			// 
			this.stbarStartPan.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarStartPan.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.stbarStartPan.Width = 29;
			// 
			// stbarPan1
			// 
			this.stbarPan1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarPan1.Width = 300;
			// 
			// stbarPan2
			// 
			this.stbarPan2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarPan2.Width = 200;
			// 
			// stbarMidPan
			// 
			this.stbarMidPan.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stbarMidPan.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarMidPan.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.stbarMidPan.Width = 119;
			// 
			// stbarUom
			// 
			this.stbarUom.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.stbarUom.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarUom.Text = "Example University - Course 101 ";
			this.stbarUom.Width = 180;
			// 
			// stbarIan
			// 
			this.stbarIan.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.stbarIan.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.stbarIan.Text = "Example Author 2005";
			// 
			// lbTitle
			// 
			this.lbTitle.BackColor = System.Drawing.Color.Transparent;
			this.lbTitle.Font = new System.Drawing.Font("Pristina", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lbTitle.ForeColor = System.Drawing.Color.Lime;
			this.lbTitle.Location = new System.Drawing.Point(16, 8);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(600, 40);
			this.lbTitle.TabIndex = 3;
			// 
			// saveLsys
			// 
			this.saveLsys.DefaultExt = "lsys";
			this.saveLsys.Filter = "LSystem files|*.lsys|Xml Files|*.xml";
			this.saveLsys.Title = "LSystem Save";
			// 
			// openLsys
			// 
			this.openLsys.DefaultExt = "lsys";
			this.openLsys.Filter = "LSystem files|*.lsys|Xml Files|*.xml";
			// 
			// mainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(928, 688);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lbTitle,
																		  this.statusBar,
																		  this.tabs,
																		  this.btnMin,
																		  this.btnExit});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "mainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "L-Systems/ATF";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.tabs.ResumeLayout(false);
			this.tabWelcome.ResumeLayout(false);
			this.panelLSstart.ResumeLayout(false);
			this.panelStartIFS.ResumeLayout(false);
			this.lsystab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numDA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLoops)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LSupDown)).EndInit();
			this.aflineTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AFscale)).EndInit();
			this.tabHelp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stbarStartPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarPan1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarPan2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarMidPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarUom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarIan)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the UI thread and for the common
		/// dialogs used here.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// A TargetInvocationException escaping the message loop ends the program without a
			// message; any other exception is shown as full text.
			try{
				System.Windows.Forms.Application.Run(new mainForm());
			}catch(System.Reflection.TargetInvocationException){
				//nothing to do
			}catch(Exception ex){
				MessageBox.Show(ex.ToString());
			}
		}
	
		/// <summary>
		/// Shuts down both kinds of background work before closing: the LSystem object's threads
		/// and, if still running, the IFS worker.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// quit
			lock(this)
			{
				// lsystem is never null here because mainForm_Load always creates it through
				// emptyClearAll.
				lsystem.killThreads();
				if(ifsThread!=null && ifsThread.IsAlive)
				{
					ifsThread.Abort();
				}
				this.Close();
			}
		}

		private void btnMin_Click(object sender, System.EventArgs e)
		{
			//Minimize
			this.WindowState=FormWindowState.Minimized;
		}

		private void tabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The order follows the tab order in the designer, so reordering tabs changes the
			// titles shown.
			int ind=tabs.SelectedIndex;
			
			if(ind==0)
			{
				lbTitle.Text="Welcome to LSATF";
			}else if(ind==1)
			{
				lbTitle.Text="L-Systems";
			}else if(ind==2)
			{
				lbTitle.Text="Iterated Function Systems";
			}else if(ind==3)
			{
				lbTitle.Text="LSATF Help";
			}
			// clear msg
			statusBar.Panels[1].Text="";
		}

		// checks the rules for errors (may have side effect), and if ok adds it
		private bool checkAddRule(string rul)
		{
			// check validity
			string rule=lsystem.formatRule1(rul);
			// formatRule1 normalises the text before checking; checkRule leaves its reason in
			// errorMsg when it rejects the rule.
			if(!lsystem.checkRule(true,rule))
			{
				MessageBox.Show(this,lsystem.errorMsg,"Rule Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return false;
			}
			// format once checked ok
			rule=lsystem.formatRule2(rule);
			// convert and add
			rterm [] rt=lsystem.standardRule(rule);
			// addRule can still refuse a rule that passed checkRule, so the list view entry is
			// added only on success. This keeps ruleslist indices equal to the LSystem's rule
			// indices, which LSbtnRemRule_Click relies on.
			if(lsystem.addRule(rt))
			{
				// The list shows the formatted rule, not the typed text, and that formatted text
				// is what LSbtnSave_Click writes out.
				ruleslist.Items.Add(rule);
			}else{
				MessageBox.Show(this,lsystem.errorMsg,"Rule Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return false;
			}
			return true;
		}

		// Add rule (check if legal first, then if legal, convert to standard format and add to LSystem class
		// if error display message msgbox
		private void LSbtnAddRule_Click(object sender, System.EventArgs e)
		{
			// An empty box is rejected before any LSystem call.
			if(tbaddrule.Text=="")
			{
				MessageBox.Show(this,"Please Enter a Rule First","Rule Entry Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			// check and add
			if(checkAddRule(tbaddrule.Text))
			{
				// The box is cleared only when the rule was accepted, so a rejected rule stays
				// there for editing.
				tbaddrule.Text="";
			}

		}

		// remove selected rule 
		private void LSbtnRemRule_Click(object sender, System.EventArgs e)
		{
			// ruleslist has MultiSelect off, so at most one index is selected and indi[0] is the
			// only one.
			ListView.SelectedIndexCollection indi=ruleslist.SelectedIndices;
			if(indi.Count==0)
			{
				MessageBox.Show(this,"Please select something to remove","Remove Error",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
				return;
			}
			int index=indi[0];
			// After confirmation the same index is removed from both the list view and the
			// LSystem, which keeps the two aligned.
			DialogResult res=MessageBox.Show("Sure To Remove?","Delete...",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(res==DialogResult.Yes)
			{
				// remove object
				ruleslist.Items.RemoveAt(index);
				// remove rule
				lsystem.remRule(index);
			}
		}
		
		/// <summary>
		/// Checks in order: the axiom is not empty, setStart accepts its syntax, and at least one
		/// rule exists. Then it asks about long runs and starts the rewrite; the result arrives
		/// later through lsystem_FHand.
		/// </summary>
		private void LSbtnStart_Click(object sender, System.EventArgs e)
		{
			int iterations=0;
			// if start symbol empty
			if(tbStartSymbol.Text=="")
			{
				MessageBox.Show(this,"Error Missing Axiom","Axiom Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			// check syntax...
			if(!lsystem.setStart(tbStartSymbol.Text))
			{
				MessageBox.Show(this,lsystem.errorMsg,"Axiom Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			// check if some rules...
			if(ruleslist.Items.Count==0)
			{
				MessageBox.Show(this,"Error No Rules...Please Enter a Rule First","No Rules Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			// get the number of iterations set... and do some warnings for long stuff
			iterations=System.Convert.ToInt32(numLoops.Value);
			// numLoops runs from 1 to 15, so 10 to 15 ask for confirmation and 9 or fewer start at
			// once.
			if(iterations>=10)
			{
				DialogResult res=MessageBox.Show(this,"More than 10 Iterations Detected\n"+
					"Please note that this might take a long time to generate\n"+
					"Continue Anyway?","Warning "+iterations.ToString()+" Iterations!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if(res==DialogResult.No)
				{
					return;
				}
			}

			pb=new ProgressBar(xtraPBar);
			pb.start();
			
			// toggle button start
			LSbtnStop.Enabled=true;
			// Start, Clear and Load stay disabled until the rewrite handler reports success or
			// failure, so a second rewrite cannot begin and the LSystem object is not replaced
			// while one runs.
			LSbtnStart.Enabled=false;
			LSbtnClear.Enabled=false;
			LSbtnLoad.Enabled=false;

			// fast or unsafe
			if(System.Convert.ToString(LSalgo.SelectedItem)=="fast")
			{
				// set rewriting on....
				statusBar.Panels[1].Text="Rewriting...(Fast Algo)";
				// Only the "fast" item passes false; anything else, including no selection while
				// the box still shows its starting text, runs the unsafe algorithm.
				lsystem.rewriting(false,iterations);
			}else{
				statusBar.Panels[1].Text="Rewriting...(Unsafe Algo)";
				lsystem.rewriting(true,iterations);
			}

		}

		// perform drawing or redrawing on picbxFrac
		private void Draw(int typ,int typx,int typy)
		{
			// check if not empty
			if(str==null)
			{
				// str is null before the first finished rewrite, so Draw and the zoom buttons do
				// nothing then.
				return;
			}
			// empty
			if(str.Count==0)
			{
				MessageBox.Show(this,"Please Generate LSystem First","Nothing to Draw",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
				return;
			}
			
			float degAngle=0;
			float draw_size=0;
			
			// draw 
			// get the picfracbitmap ready
			picFracBitmap=new Bitmap(picbxFrac.Width ,picbxFrac.Height);

			// The new bitmap is cleared to the background colour before Paint draws on it.
			Graphics g = Graphics.FromImage(picFracBitmap);
			g.Clear(LScolorPickBack.Color); // set background
			
			// get the angle
			degAngle=(float)System.Convert.ToDouble(this.numDA.Value);
			// The angle box holds degrees; for example 90 becomes about 1.5708 radians.
			degAngle=degAngle*(float)(Math.PI/180.0f);
			// get the size
			draw_size=(float)System.Convert.ToDouble(this.numDS.Value);
			
			// disable buttons
			LSbtnDraw.Enabled=false;
			// These stay disabled until the "drawing" or "drawfailed" event turns them back on.
			LSbtnMag.Enabled=false;
			LSbtnMin.Enabled=false;
			LSbtnClear.Enabled=false;
			LSbtnImgSave.Enabled=false;

			// start drawing
			statusBar.Panels[1].Text="Drawing...";

			// first not far from returnal result
			float[] dresult=lsystem.simdraw(str,draw_size,degAngle,picbxFrac.Width,picbxFrac.Height);

			// set dims for so far best image...
			// else if magnifying make smaller dims from previous
			if(typ!=0 || typx!=0 || typy!=0)
			{
				// simdraw's dresult[0] is the fitted magnification and dresult[1], dresult[2] the
				// start point. On the first zoom since a plain draw, magnify starts from that
				// fitted value.
				if(magnify==0)
				{
					// known since drawing twice
					magnify=Convert.ToInt32(dresult[0]);
					
				}

				// typ comes from the zoom buttons or from mouse clicks, for example ±10. With a
				// fitted 12.4 rounding to 12, a zoom in gives 22, while a zoom out gives 2 and is
				// raised to 5.
				magnify+=typ; // typ is -1 or 1 (-5 or 5)
				if(magnify<5)
				{
					magnify=5; // never goes below 5
				}
				dresult[0]=magnify;
				// Buttons pass 0,0 and keep simdraw's start point; a click passes its position, so
				// the drawing restarts from there. A middle click (typ 0) moves the start without
				// changing magnify.
				if(typx!=0 && typy!=0)
				{
					// center at click
					dresult[1]=typx;
					dresult[2]=typy;
				}
			}else{
				// else drawing
				magnify=0; // reset on draw button
				
			}
			
			pb=new ProgressBar(xtraPBar);
			pb.start();
			// Paint draws on g, which targets picFracBitmap; completion is reported through FHand
			// as "drawing" or "drawfailed", where the progress bar is stopped.
			lsystem.Paint(g,str,dresult[1],dresult[2],draw_size,degAngle,dresult[0],colorPick.Color,colorPick2.Color);
	
			
		}

		// draw or redraw button handler
		private void LSbtnDraw_Click(object sender, System.EventArgs e)
		{
			Draw(0,0,0);

		}

		// empty all
		private void emptyClearAll()
		{
			// Create LSystem object class to perform rewriting/drawing
			lsystem=new LSystem();
			// LSystem delegate
			lsystem.FHand+=new LSystem.FHandler(lsystem_FHand);

			// Empty Image
			picFracBitmap=new Bitmap(picbxFrac.Width ,picbxFrac.Height);
			// Replaces the drawing with a blank bitmap in the current background colour.
			Graphics g = Graphics.FromImage(picFracBitmap);
			g.Clear(LScolorPickBack.Color); // set background
			picbxFrac.Image=picFracBitmap;

			// start button values defaults.
			numLoops.Value=2;
			tbaddrule.Text="";
			tbStartSymbol.Text="";
			numDA.Value=90;
			numDS.Value=(decimal)0.6;
			
			// empty also listview
			ruleslist.Items.Clear();
			
			// buttons
			LSbtnDraw.Enabled=false;
			LSbtnMag.Enabled=false;
			LSbtnMin.Enabled=false;
			LSbtnImgSave.Enabled=false;
			LSbtnStop.Enabled=false;

			// empty progress bar
			if(pb!=null)
			{
				// pb is null until the first Start or Draw.
				pb.reset();
			}

		}


		private void LSbtnClear_Click(object sender, System.EventArgs e)
		{
			// set at start defaults
			emptyClearAll();
		}

		// Save LSystem data to an xml file
		private void LSbtnSave_Click(object sender, System.EventArgs e)
		{
			// empty...
			if(ruleslist.Items.Count==0)
			{
				MessageBox.Show("Please Enter some rules before you save.");
				return;
			}
			// rules
			string [] rules=new string[ruleslist.Items.Count];
			// Rules are taken from the list view, so they are saved in their formatted form.
			for(int ii=0;ii<ruleslist.Items.Count;ii++)
			{
				rules[ii]=ruleslist.Items[ii].Text;
			}



			// call save form class to save as...
			// browse with save dialog box
			saveLsys.Filter="LSystem files|*.lsys|Xml Files|*.xml";
			// The dialog is shared with the image saves, which switch it to a jpg/gif filter, so
			// the rule filter is restored each time.
			saveLsys.DefaultExt="lsys";
			if(saveLsys.ShowDialog()==DialogResult.Cancel){ return; }
			
			string filnam=saveLsys.FileName;
			if(filnam=="")
			{
				return; // exit...
			}
			
			// send to LSystemSave class for processing
			LSystemSave saver=new LSystemSave();
			// Numbers are saved as text and colours as ARGB ints; the background colour is not
			// saved.
			saver.Save(filnam,rules,tbStartSymbol.Text,numLoops.Value.ToString(),numDS.Value.ToString(),
				numDA.Value.ToString(),colorPick.Color.ToArgb(),colorPick2.Color.ToArgb());
			
			// show message for file saved...
			MessageBox.Show("File Saved "+filnam);

		}

		// Load LSystem and all variables from a saved xml file
		private void LSbtnLoad_Click(object sender, System.EventArgs e)
		{
			LSystemSave loader=new LSystemSave();
			if(openLsys.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}
			string filnam=openLsys.FileName;
			if(filnam=="")
			{
				return; // exit...
			}
			
			// send to loader class for processing
			// wait the dialog is closing...
			Application.DoEvents();
			// Load returns null when the file cannot be read, and the current settings are left
			// untouched.
			Hashtable retur=loader.Load(filnam);
			if(retur==null)
			{
				MessageBox.Show("Error reading Saved File");
				return;
			}
			// successful...
			emptyClearAll();
			
			// load rules
			ArrayList rules=(ArrayList)retur["rules"];
			for(int ii=0;ii<rules.Count;ii++)
			{
				// Each rule passes the same checks as typed rules; a rejected rule shows its error
				// and is skipped, and the rest still load.
				checkAddRule((string)rules[ii]);
			}
			// set loops
			numLoops.Value=Convert.ToInt32((string)retur["iterations"]);
			// set start
			tbStartSymbol.Text=(string)retur["start"];
			// angle
			numDA.Value=Convert.ToDecimal((string)retur["angle"]);
			// size
			numDS.Value=Convert.ToDecimal((string)retur["size"]);
			// color
			colorPick.Color=Color.FromArgb(Convert.ToInt32((string)retur["color"]));
			// Color.FromArgb reverses the ToArgb used when saving, so alpha is kept too.
			colorPick2.Color=Color.FromArgb(Convert.ToInt32((string)retur["ecolor"]));
		}

		// event handler for LSystem delegate...
		private void lsystem_FHand(object sender,FHandArgs e)
		{
			// check for rewriting...
			if(e.status=="rewriting")
			{
				// get the result
				pb.stop();
				// The rewrite result is fetched only here, after the LSystem reports success; Draw
				// reads it from str.
				str=lsystem.getRewritingResult();
				// re enable buttons...
				LSbtnDraw.Enabled=true;
				LSbtnMag.Enabled=true;
				LSbtnMin.Enabled=true;
				LSbtnStart.Enabled=true;
				// Stop only has meaning while a rewrite runs.
				LSbtnStop.Enabled=false;
				LSbtnClear.Enabled=true;
				LSbtnLoad.Enabled=true;
				
				statusBar.Panels[1].Text="Rewriting Finished";
				
			}else if(e.status=="rewfailed"){
				// result already fired...
				pb.stop();
				// On failure str keeps the previous result and the draw buttons are left as they
				// were.
				LSbtnStart.Enabled=true;
				LSbtnStop.Enabled=false;
				LSbtnClear.Enabled=true;
				LSbtnLoad.Enabled=true;
				
				statusBar.Panels[1].Text="Rewriting Failed";
				
			}else if(e.status=="drawing"){
				// get the result
				pb.stop();

				// flip vertically
				// (a copy, as Mono's libgdiplus does not flip a bitmap that a Graphics has drawn on)
				picFracBitmap=(Bitmap)picFracBitmap.Clone();
				// Flipped vertically, so the drawing's upward-growing Y shows the right way up;
				// picbxFrac_MouseDown applies the same flip to clicks.
				picFracBitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);

				picbxFrac.Image=picFracBitmap;
				// re enable buttons...
				LSbtnDraw.Enabled=true;
				LSbtnMag.Enabled=true;
				LSbtnMin.Enabled=true;
				LSbtnImgSave.Enabled=true;
				LSbtnClear.Enabled=true;
				
				statusBar.Panels[1].Text="Drawing Finished";
				
			}else if(e.status=="drawfailed"){
			    // The earlier image stays on screen, and Image Save is not re-enabled.
			    pb.stop();
				// re enable buttons, so the user can draw again or clear...
				LSbtnDraw.Enabled=true;
				LSbtnMag.Enabled=true;
				LSbtnMin.Enabled=true;
				LSbtnClear.Enabled=true;
				statusBar.Panels[1].Text="Drawing Failed";
				MessageBox.Show(this,"Error in Drawing\nPlease check Rules and try again","Draw Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
		}

	// mouse down with differenceny buttons...
		private void picbxFrac_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// find out where i clicked
			int x=e.X;
			// The click is converted to the same bottom-up Y as the drawing; for example with a
			// height of 528, Y=28 becomes 500.
			int y=picbxFrac.Height-e.Y;
			
			// drawing
			if(lsystem.isDrawing())
			{
				// Clicks are ignored while Paint is busy, so no second drawing starts on top of
				// it.
				return;
			}
			
			// Left zooms in and right zooms out by the LSupDown step around the click; middle
			// moves the start point to the click at the same magnification.
			int magna=System.Convert.ToInt32(LSupDown.Value);
			
			// left is magnify and redraw
			if(e.Button==MouseButtons.Left)
			{
				Draw(magna,x,y);
			}else if(e.Button==MouseButtons.Right)
			{
				Draw((-1*magna),x,y);
			}else if(e.Button==MouseButtons.Middle)
			{
				Draw(0,x,y);
			}

		}

		/// <summary>
		/// Zooms around the current start point, since 0,0 keeps simdraw's position.
		/// </summary>
		private void LSbtnMag_Click(object sender, System.EventArgs e)
		{
			Draw(magnifactor,0,0);
		}

		private void LSbtnMin_Click(object sender, System.EventArgs e)
		{
			Draw((-1*magnifactor),0,0);

		}

		// onChangeEvent background color
		private void LScolorPickBack_ColorChanged(object sender, PJLControls.ColorChangedEventArgs e)
		{
			// set background color
			if(picFracBitmap==null)
			{
				// Covers a colour change before any bitmap exists; otherwise the current drawing
				// is painted over with the new colour.
				picFracBitmap=new Bitmap(picbxFrac.Width ,picbxFrac.Height);
			}
			Graphics g = Graphics.FromImage(picFracBitmap);
			g.Clear(LScolorPickBack.Color); // set background
			picbxFrac.Image=picFracBitmap;
		}
			
		
		// magnify factor up-down
		private void LSupDown_ValueChanged(object sender, System.EventArgs e)
		{
			magnifactor=Convert.ToInt32(LSupDown.Value);
		}

		// save image displayed...
		private void LSbtnImgSave_Click(object sender, System.EventArgs e)
		{
			if(picFracBitmap==null)
			{
				MessageBox.Show(this,"Nothing to Save..Please Generate LSystem First","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
				return;
			}

			// show image browser
			Bitmap showBmp=SaveBmp.showSave(picFracBitmap,LScolorPickBack.Color);
			if(showBmp==null)
			{
				return;
			}
			
			// FilterIndex is 1-based: 1 selects the jpg entry and anything else the gif one.
			saveLsys.Filter="Jpeg File|*.jpg|GIF File|*.gif";
			saveLsys.DefaultExt="jpg";
			if(saveLsys.ShowDialog()==DialogResult.Cancel){ return; }
			
			string filnam=saveLsys.FileName;
			if(filnam=="")
			{
				return; // exit...
			}
			if(saveLsys.FilterIndex==1)
			{
				// jpeg
				showBmp.Save(filnam,System.Drawing.Imaging.ImageFormat.Jpeg);
			}else{
				// gif
				showBmp.Save(filnam,System.Drawing.Imaging.ImageFormat.Gif);
			}
			
			MessageBox.Show(this,"Image saved to "+filnam,"Image Saved");

		}


		// if the rewriting of lsystem is going on-> could lock for long time (if using really long sequences)
		private void LSbtnStop_Click(object sender, System.EventArgs e)
		{
			// After stopping, the draw buttons stay as they were, since no new result exists.
			lsystem.stopRewriting();
			
			// buttons...
			LSbtnStop.Enabled=false;
			LSbtnStart.Enabled=true;
			LSbtnClear.Enabled=true;
			LSbtnLoad.Enabled=true;
			// reset progress...
			pb.stop();
			pb.reset();
			// status bar...
			statusBar.Panels[1].Text="";
			// msgbox
			MessageBox.Show(this,"Rewriting Stopped!!","Rewriting Stopped",MessageBoxButtons.OK,MessageBoxIcon.Information);
			
		}

		#region iterated fs
		/// <summary>
		/// bget and bset run only through Invoke from the IFS worker, so the bitmap is touched only
		/// on the UI thread.
		/// </summary>
		private Color bget(int x, int y)
		{
			return ifsBmp.GetPixel(x,y);
		}
		private void bset(int x, int y, Color c)
		{
			ifsBmp.SetPixel(x,y,c);
		}
		private void pinvalidate()
		{
			// force pic refresh...
			picBoxAF.Invalidate();
		}

		/// <summary>
		/// Runs 550 transforms from (0.1,0.1) without plotting, so the point has settled onto the
		/// attractor before drawing starts.
		/// </summary>
		private PointAF firstFewDiscard(AflineTS afts,System.Random r)
		{
			// throw away first few results
			PointAF p=new PointAF(0.1f,0.1f);
			for(int ii=0;ii<550;ii++)
			{
				// 550 number of points ignored draw
				p=afts.doIFS(r,p);
			}
			return p;
		}

		// method to be performed when ifs algo finish
		private void onIFSfinish()
		{
			try{
				// This is called from the worker thread's finally block, so it hands itself to the
				// UI thread; the empty catch swallows the failure when the form is already gone.
				if(this.InvokeRequired)
				{
					this.BeginInvoke(new MethodInvoker(this.onIFSfinish));
					return;
				}
				AFbtnDraw.Enabled=true;
				// reset toggle buttons back
				AFbtnSet.Enabled=true;
				AFbtnSave.Enabled=true;
				// statusbar...
				statusBar.Panels[1].Text="";
			}catch{}
		}

		// standard algo no colouring method
		private void drawIFS1()
		{
			// random generator
			System.Random r=new Random(3452);
			AflineTS afs;
			PointAF p,po;
			int pixx,pixy;
			long iial;

			// color
			int rr=scolor.R;
			int gg=scolor.G;
			int bb=scolor.B;
			
			int [] colarr=new int[3];
			colarr[0]=rr;
			colarr[1]=gg;
			colarr[2]=bb;
			System.Array.Sort(colarr);
			int lowest=colarr[0]-10;
			rr=rr-lowest;
			gg=gg-lowest;
			bb=bb-lowest;
			
			try
			{
				// Affine TS
				afs=new AflineTS((ArrayList)ifsPreferences["matrix"]);
				
				// something less than MaxValue...
				iial=(long)ifsPreferences["iterations"];
				
				// Each pass plots p and then moves on to po, so the point plotted always lags one
				// transform behind.
				p=firstFewDiscard(afs,r);
				for(long ii=0;ii<iial;ii++)
				{
					po=afs.doIFS(r,p);
					// Point times scale plus shift gives the pixel, and Y is then flipped. For
					// example X=0.5 at scale 500 with shiftx 170 gives column 420; points on row
					// or column 0 are skipped by the strict bounds.
					pixx=Convert.ToInt32((p.X*scalex))+shiftx;
					pixy=Convert.ToInt32((p.Y*scaley))+shifty;
					pixy=bHeight-pixy;
					if(pixx>0 && pixx<bWidth && pixy>0 && pixy<bHeight)
					{
						// change colour of pixel
						
						BmpGet dbget=new BmpGet(this.bget);
						// Invoke blocks the worker until the UI thread has read the pixel.
						Color bcget=(Color)this.Invoke(dbget, new object[] { pixx,pixy});
						// if white it doesn't change...
						int rbcget=bcget.R;
						int gbcget=bcget.G;
						int bbcget=bcget.B;
						// Pixels accumulate brightness on each visit until any channel reaches
						// 255. Starting from black with (160,60,10), a second hit gives
						// (255,120,20), after which the pixel no longer changes.
						if(rbcget<255 && gbcget<255 && bbcget<255)
						{

							rbcget=bcget.R+rr;
							gbcget=bcget.G+gg;
							bbcget=bcget.B+bb;
					
							if(rbcget>255)
							{
								rbcget=255;
							}
							if(gbcget>255)
							{
								gbcget=255;
							}
							if(bbcget>255)
							{
								bbcget=255;
							}
							Color nbcget=Color.FromArgb(rbcget,gbcget,bbcget);
						
							// set bitmap point...
							BmpSet set=new BmpSet(this.bset);
							this.Invoke(set, new object[] { pixx,pixy,nbcget});

							// update picbox
							if(ii%100==0)
							{
								// Refreshes only when the iteration number is a multiple of 100
								// and that iteration changed a pixel.
								this.Invoke(new PicBoxInvalidate(this.pinvalidate));
							}
						}
						
					}
					p=po;
				}

			}catch(ThreadAbortException)
			{
				// nothing to do...
			}catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				// Runs after normal completion, after an abort from Stop or Exit, and after any
				// error, so the buttons always come back.
				onIFSfinish();
			}
		}

		// fixed sequence method
		private void drawIFS2()
		{
			// random generator
			System.Random r=new Random(3452);

			// With no colours chosen, the buttons are restored at once and nothing is drawn.
			if(carr==null || carr.Count==0)
			{
				// return
				onIFSfinish();
				return;
			}

			try
			{
				// Affine TS
				AflineTS afs=new AflineTS((ArrayList)ifsPreferences["matrix"]);
				// something less than MaxValue...
				long iial=(long)ifsPreferences["iterations"];
				
				PointAF p=firstFewDiscard(afs,r);
				PointAF po;
				int pixx,pixy;
				
				for(long ii=0;ii<iial;ii++)
				{
					po=afs.doIFS(r,p);
					pixx=Convert.ToInt32((p.X*scalex))+shiftx;
					pixy=Convert.ToInt32((p.Y*scaley))+shifty;
					pixy=bHeight-pixy;
					if(pixx>0 && pixx<bWidth && pixy>0 && pixy<bHeight)
					{
						// Colours cycle with the iteration number; with three colours, iterations
						// 0, 1, 2, 3 use colours 0, 1, 2, 0. Later visits overwrite earlier ones.
						Color gcc=Color.FromArgb((int)carr[(int)ii%carr.Count]);
						BmpSet set=new BmpSet(this.bset);
						this.Invoke(set, new object[] { pixx,pixy,gcc});
						
						// update picbox
						if(ii%100==0)
						{
							this.Invoke(new PicBoxInvalidate(this.pinvalidate));
						}
					}
					p=po;
				}

			}catch(ThreadAbortException)
			{
				// nothing to do
			}catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				onIFSfinish();
			}
		}

		// gradient colouring
		private void drawIFS3()
		{
			// random generator
			System.Random r=new Random(3452);
			// arrays
			AflineTS afs;
			PointAF p,po;
			int pixx,pixy,scid;
			double tb;
			long iial;
			// colors
			Color c1=scolor;
			Color c2=ecolor;
			// color blend..
			try
			{
				// Affine TS
				afs=new AflineTS((ArrayList)ifsPreferences["matrix"]);
				
				// something less than MaxValue...
				iial=(long)ifsPreferences["iterations"];

				// colorblending...
				ColorBlend cb=LSystem.blend(c1,c2,80);//80 colors used totally 80 shades-> 0>=>255
				
				p=firstFewDiscard(afs,r);

				for(long ii=0;ii<iial;ii++)
				{
					po=afs.doIFS(r,p);
					pixx=Convert.ToInt32((p.X*scalex))+shiftx;
					pixy=Convert.ToInt32((p.Y*scaley))+shifty;
					pixy=bHeight-pixy;
					if(pixx>0 && pixx<bWidth && pixy>0 && pixy<bHeight)
					{
						// change colour of pixel
						BmpGet dbget=new BmpGet(this.bget);
						Color bcget=(Color)this.Invoke(dbget, new object[] { pixx,pixy});
						// Only pixels that are still black are painted, so the first visit fixes a
						// pixel's colour.
						if(bcget.ToArgb()==Color.Black.ToArgb())
						{
							// scale color intensity over the shades of the gradient
							tb=(ii*cb.Colors.Length)/iial;
							scid=(int)Math.Round(tb);
							// Since ii stays below iial, the index tops out at 79; the clamp keeps
							// it within the 80 shades anyway.
							if(scid>=cb.Colors.Length)
							{
								scid=cb.Colors.Length-1;
							}
							// colorize accordingly to gradient
							Color scc=cb.Colors[scid];
							// draw
							BmpSet set=new BmpSet(this.bset);
							this.Invoke(set, new object[] { pixx,pixy,scc});
							
						}
						// update picbox
						if(ii%100==0)
						{
							this.Invoke(new PicBoxInvalidate(this.pinvalidate));
						}
					}

					p=po;
				}

			}catch(ThreadAbortException)
			{
				// nothing to do
			}catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				onIFSfinish();
			}
		
		}

		// fixed step
		private void drawIFS4()
		{
			// random generator
			System.Random r=new Random(3452);
			// arrays
			AflineTS afs;
			PointAF p,po;
			int pixx,pixy;
			long iial;
			// color
			// index
			int index=0;
			if(carr==null || carr.Count==0)
			{
				// return
				onIFSfinish();
				return;
			}
			Color c1=Color.FromArgb((int)carr[0]);
			// color switches every step...
			try
			{
				// Affine TS
				afs=new AflineTS((ArrayList)ifsPreferences["matrix"]);
				
				// something less than MaxValue... number of iterations
				iial=(long)ifsPreferences["iterations"];

				p=firstFewDiscard(afs,r);
				
				// Splits the run into equal bands, one per colour; for example 1,000 iterations
				// with 4 colours switch colour at 250, 500 and 750.
				int step=(int)(iial/carr.Count);
				int stepf=step;

				for(long ii=0;ii<iial;ii++)
				{
					if(ii==step)
					{
						// render next colour
						index++;// index in color array
						step+=stepf; // next step size
						// Leftover iterations past the last band keep the last colour; for example
						// with 1,002 iterations the switch at 1,000 would reach index 4 and is
						// held at 3.
						if(index>=carr.Count)
						{
							index=carr.Count-1;
						}
						c1=Color.FromArgb((int)carr[index]);
					}
					po=afs.doIFS(r,p);
					pixx=Convert.ToInt32((p.X*scalex))+shiftx;
					pixy=Convert.ToInt32((p.Y*scaley))+shifty;
					pixy=bHeight-pixy;
					if(pixx>0 && pixx<bWidth && pixy>0 && pixy<bHeight)
					{
						// change colour of pixel
						BmpGet dbget=new BmpGet(this.bget);
						Color bcget=(Color)this.Invoke(dbget, new object[] { pixx,pixy});
						// As in the gradient loop, only pixels that are still black are painted,
						// so early colours are not overwritten.
						if(bcget.ToArgb()==Color.Black.ToArgb())
						{
							// draw
							BmpSet set=new BmpSet(this.bset);
							this.Invoke(set, new object[] { pixx,pixy,c1});
						}
							
						// update picbox
						if(ii%100==0)
						{
							this.Invoke(new PicBoxInvalidate(this.pinvalidate));
						}
					}

					p=po;
				}

			}catch(ThreadAbortException)
			{
				// nothing to do
			}catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				onIFSfinish();
			}
		
		}
		
		// draw...
		private void AFbtnDraw_Click(object sender, System.EventArgs e)
		{
			// Set must have filled ifsPreferences first.
			if(ifsPreferences==null)
			{
				MessageBox.Show(this,"Please Set IFS first","Cannot Draw",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			// set up thread to use whilst drawing
			switch(cbAFSalgo.SelectedIndex)
			{
				// The combo box index picks the loop; the two sequence algorithms first ask for
				// their colour list, and no selection (-1) stops here.
				case 0:
					ifsThread=new Thread(new ThreadStart(drawIFS1));
					break;
				case 1:
					// retrieve from class...
					carr=ColorList.showColorList();
					ifsThread=new Thread(new ThreadStart(drawIFS2));
					break;
				case 2:
					ifsThread=new Thread(new ThreadStart(drawIFS3));
					break;
				case 3:
					carr=ColorList.showColorList();
					ifsThread=new Thread(new ThreadStart(drawIFS4));
					break;
				default:
					MessageBox.Show(this,"Please Select IFS Colouring Algorithm","Colouring Algorithm?",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
					return;
			}

			// toggle buttons...
			AFbtnDraw.Enabled=false;
			AFbtnSet.Enabled=false;
			AFbtnSave.Enabled=false;

			// new bmp
			Bitmap old=ifsBmp;
			ifsBmp=new Bitmap(picBoxAF.Width ,picBoxAF.Height);
			Graphics g = Graphics.FromImage(ifsBmp);
			g.Clear(Color.Black); // set background
			g.Dispose();
			picBoxAF.Image=ifsBmp;
			if(old!=null)
			{
				old.Dispose();
			}
			bWidth=ifsBmp.Width;
			bHeight=ifsBmp.Height;
			
			// Unset offsets are derived from the canvas size; for example 840x536 gives shiftx 170
			// and shifty 38.
			if(shiftx==0 && shifty==0)
			{
				// go half dist each side - not yet set
				shiftx=ifsBmp.Width/2-250;
				shifty=ifsBmp.Height/2-230;
			}

			// set...
			scaley=scalex=Convert.ToInt32(this.AFscale.Value*5);
			scolor=Color.FromName((string)ifsPreferences["color1"]);
			ecolor=Color.FromName((string)ifsPreferences["color2"]);

			// status bar
			statusBar.Panels[1].Text="IFS Building Up";
			// The worker reads the fields set above, so they must be assigned before Start.
			ifsThread.Start();
		}

		/// <summary>
		/// Whatever the dialog returns replaces the settings; Draw is enabled regardless, and
		/// AFbtnDraw_Click checks for null.
		/// </summary>
		private void AFbtnSet_Click(object sender, System.EventArgs e)
		{
			// show form
			ifsPreferences=IfsPref.ShowPref();			
			// btnenable
			AFbtnDraw.Enabled=true;
		}

		// af save image
		private void AFbtnSave_Click(object sender, System.EventArgs e)
		{
			// save image to file
			if(picBoxAF.Image==null)
			{
				MessageBox.Show(this,"Nothing to Save","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
				return;
			}
			// This is ifsBmp itself; Save is disabled while a worker is writing to it.
			Bitmap bit=(Bitmap)picBoxAF.Image;

			// show image browser
			Bitmap showBmp=SaveBmp.showSave(bit,Color.Black);
			if(showBmp==null)
			{
				return;
			}
			
			saveLsys.Filter="Jpeg File|*.jpg|GIF File|*.gif";
			saveLsys.DefaultExt="jpg";
			if(saveLsys.ShowDialog()==DialogResult.Cancel){ return; }
			
			string filnam=saveLsys.FileName;
			if(filnam=="")
			{
				return; // exit...
			}
			if(saveLsys.FilterIndex==1)
			{
				// jpeg
				showBmp.Save(filnam,System.Drawing.Imaging.ImageFormat.Jpeg);
			}else{
				// gif
				showBmp.Save(filnam,System.Drawing.Imaging.ImageFormat.Gif);
			}
			
			MessageBox.Show(this,"Image saved to "+filnam,"Image Saved");

		}

		private void AFbtnStop_Click(object sender, System.EventArgs e)
		{
			if(ifsThread!=null && ifsThread.IsAlive)
			{
				// The abort surfaces in the worker as a ThreadAbortException, which it catches
				// quietly before onIFSfinish restores the buttons.
				ifsThread.Abort();
				statusBar.Panels[1].Text="IFS Drawing Stopped";
			}
		}

		/// <summary>
		/// Takes effect during a running draw too, because the loops multiply by scalex and scaley
		/// for each point.
		/// </summary>
		private void AFscale_ValueChanged(object sender, System.EventArgs e)
		{
			// scale
			scaley=scalex=Convert.ToInt32(this.AFscale.Value*5);
		}

		/// <summary>
		/// Sets the IFS origin to the double-clicked spot, but only while no worker is running.
		/// </summary>
		private void picBoxAF_DoubleClick(object sender, System.EventArgs e)
		{
			// don't change start when busy
			if(ifsThread!=null && ifsThread.IsAlive)
			{
				return;
			}

			// left padded-> left... v important !!!
			shiftx=Cursor.Position.X-(this.picBoxAF.Left+this.tabs.Left+this.aflineTab.Left);
			// bottom padded
			shifty=this.picBoxAF.Height-(Cursor.Position.Y-(this.picBoxAF.Top+this.tabs.Top+this.aflineTab.Top));
			// Screen coordinates are treated as form coordinates, which holds while the borderless
			// form sits at the screen's top-left, as when maximized. For example cursor X 400
			// minus 16, 16 and 27 gives 341, and Y is measured up from the picture's bottom to
			// match the flip in the loops.
			AFlbPosition.Text="Start Position: X"+Convert.ToString(shiftx)+", Y"+Convert.ToString(shifty);
		}

		#endregion

		/// <summary>
		/// Hovering over a start button shows its description panel, and leaving hides it.
		/// </summary>
		private void btnStartLS_MouseEnter(object sender, EventArgs e)
		{
			panelLSstart.Visible=true;
		}

		private void btnStartLS_MouseLeave(object sender, EventArgs e)
		{
			panelLSstart.Visible=false;
		}

		private void btnStartIFS_MouseEnter(object sender, EventArgs e)
		{
			panelStartIFS.Visible=true;
		}

		private void btnStartIFS_MouseLeave(object sender, EventArgs e)
		{
			panelStartIFS.Visible=false;
		}

		/// <summary>
		/// Changing the selected tab raises SelectedIndexChanged, which also updates the title.
		/// </summary>
		private void btnStartLS_Click(object sender, EventArgs e)
		{
			tabs.SelectedTab=lsystab;
		}

		private void btnStartIFS_Click(object sender, EventArgs e)
		{
			tabs.SelectedTab=aflineTab;
		}

		private void btnStartHelp_Click(object sender, EventArgs e)
		{
			tabs.SelectedTab=tabHelp;
		}




	}
}
