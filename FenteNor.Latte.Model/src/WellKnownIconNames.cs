namespace FenteNor.Latte.Model
{
	/// <summary>Well-known icon names</summary>
	public static class WellKnownIconNames
	{
		#region Constants

		/// <summary>Icon name Airbrush</summary>
		public const string Airbrush = "Airbrush";

		/// <summary>Icon name Airplane</summary>
		public const string Airplane = "Airplane";

		/// <summary>Icon name Alarm Clock</summary>
		public const string AlarmClock = "Alarm Clock";

		/// <summary>Icon name Auction Hammer</summary>
		public const string AuctionHammer = "Auction Hammer";

		/// <summary>Icon name Ax</summary>
		public const string Ax = "Ax";

		/// <summary>Icon name Ball pen</summary>
		public const string BallPen = "Ball pen";

		/// <summary>Icon name Banana</summary>
		public const string Banana = "Banana";

		/// <summary>Icon name Band Aid</summary>
		public const string BandAid = "Band Aid";

		/// <summary>Icon name Binoculars</summary>
		public const string Binoculars = "Binoculars";

		/// <summary>Icon name Blueprint and Compasses</summary>
		public const string BlueprintAndCompasses = "Blueprint and Compasses";

		/// <summary>Icon name Book</summary>
		public const string Book = "Book";

		/// <summary>Icon name Box</summary>
		public const string Box = "Box";

		/// <summary>Icon name Boxed Software</summary>
		public const string BoxedSoftware = "Boxed Software";

		/// <summary>Icon name Briefcase &amp; Document</summary>
		public const string BriefcaseDocument = "Briefcase & Document";

		/// <summary>Icon name Building Block</summary>
		public const string BuildingBlock = "Building Block";

		/// <summary>Icon name Businessman 1</summary>
		public const string Businessman1 = "Businessman 1";

		/// <summary>Icon name Businessman 2</summary>
		public const string Businessman2 = "Businessman 2";

		/// <summary>Icon name Businesswoman 1</summary>
		public const string Businesswoman1 = "Businesswoman 1";

		/// <summary>Icon name Businesswoman 2</summary>
		public const string Businesswoman2 = "Businesswoman 2";

		/// <summary>Icon name Businesspeople 1</summary>
		public const string Businesspeople1 = "Businesspeople 1";

		/// <summary>Icon name Businesspeople 2</summary>
		public const string Businesspeople2 = "Businesspeople 2";

		/// <summary>Icon name Cabinet</summary>
		public const string Cabinet = "Cabinet";

		/// <summary>Icon name Calculator</summary>
		public const string Calculator = "Calculator";

		/// <summary>Icon name Cash Flow</summary>
		public const string CashFlow = "Cash Flow";

		/// <summary>Icon name Chain Saw</summary>
		public const string ChainSaw = "Chain Saw";

		/// <summary>Icon name Champagne Glass</summary>
		public const string ChampagneGlass = "Champagne Glass";

		/// <summary>Icon name Chart - Areas</summary>
		public const string ChartAreas = "Chart - Areas";

		/// <summary>Icon name Chart - Columns</summary>
		public const string ChartColumns = "Chart - Columns";

		/// <summary>Icon name Chart - Lines</summary>
		public const string ChartLines = "Chart - Lines";

		/// <summary>Icon name Chart - Pie</summary>
		public const string ChartPie = "Chart - Pie";

		/// <summary>Icon name Checkbook</summary>
		public const string Checkbook = "Checkbook";

		/// <summary>Icon name Checkered Flag</summary>
		public const string CheckeredFlag = "Checkered Flag";

		/// <summary>Icon name Clapper Board</summary>
		public const string ClapperBoard = "Clapper Board";

		/// <summary>Icon name Clipboard Checked</summary>
		public const string ClipboardChecked = "Clipboard Checked";

		/// <summary>Icon name Clock</summary>
		public const string Clock = "Clock";

		/// <summary>Icon name Cloud</summary>
		public const string Cloud = "Cloud";

		/// <summary>Icon name Command Line</summary>
		public const string CommandLine = "Command Line";

		/// <summary>Icon name Compasses</summary>
		public const string Compasses = "Compasses";

		/// <summary>Icon name Computer</summary>
		public const string Computer = "Computer";

		/// <summary>Icon name Contract</summary>
		public const string Contract = "Contract";

		/// <summary>Icon name Crash Test Dummy</summary>
		public const string CrashTestDummy = "Crash Test Dummy";

		/// <summary>Icon name Crystal Ball</summary>
		public const string CrystalBall = "Crystal Ball";

		/// <summary>Icon name Debug</summary>
		public const string Debug = "Debug";

		/// <summary>Icon name Deck Chair</summary>
		public const string DeckChair = "Deck Chair";

		/// <summary>Icon name Desk</summary>
		public const string Desk = "Desk";

		/// <summary>Icon name Dice</summary>
		public const string Dice = "Dice";

		/// <summary>Icon name Document</summary>
		public const string Document = "Document";

		/// <summary>Icon name Document &amp; Pulse</summary>
		public const string DocumentPulse = "Document & Pulse";

		/// <summary>Icon name Document &amp; Chart</summary>
		public const string DocumentChart = "Document & Chart";

		/// <summary>Icon name Drawing Utensils</summary>
		public const string DrawingUtensils = "Drawing Utensils";

		/// <summary>Icon name Dumbbell</summary>
		public const string Dumbbell = "Dumbbell";

		/// <summary>Icon name Earth</summary>
		public const string Earth = "Earth";

		/// <summary>Icon name Easel</summary>
		public const string Easel = "Easel";

		/// <summary>Icon name Emoticon Angry</summary>
		public const string EmoticonAngry = "Emoticon Angry";

		/// <summary>Icon name Fire</summary>
		public const string Fire = "Fire";

		/// <summary>Icon name Fire Truck</summary>
		public const string FireTruck = "Fire Truck";

		/// <summary>Icon name Firewall</summary>
		public const string Firewall = "Firewall";

		/// <summary>Icon name First Aid Box</summary>
		public const string FirstAidBox = "First Aid Box";

		/// <summary>Icon name Folding Rule</summary>
		public const string FoldingRule = "Folding Rule";

		/// <summary>Icon name Form in Blue</summary>
		public const string FormInBlue = "Form in Blue";

		/// <summary>Icon name Form in Green</summary>
		public const string FormInGreen = "Form in Green";

		/// <summary>Icon name Form in Red</summary>
		public const string FormInRed = "Form in Red";

		/// <summary>Icon name Form in Yellow</summary>
		public const string FormInYellow = "Form in Yellow";

		/// <summary>Icon name Fountain Pen</summary>
		public const string FountainPen = "Fountain Pen";

		/// <summary>Icon name Funnel</summary>
		public const string Funnel = "Funnel";

		/// <summary>Icon name Gears</summary>
		public const string Gears = "Gears";

		/// <summary>Icon name Graduate</summary>
		public const string Graduate = "Graduate";

		/// <summary>Icon name Hole Puncher</summary>
		public const string HolePuncher = "Hole Puncher";

		/// <summary>Icon name House Framework</summary>
		public const string HouseFramework = "House Framework";

		/// <summary>Icon name ID Card</summary>
		public const string IdCard = "ID Card";

		/// <summary>Icon name Inbox</summary>
		public const string Inbox = "Inbox";

		/// <summary>Icon name Invoice</summary>
		public const string Invoice = "Invoice";

		/// <summary>Icon name Invoice in Dollars</summary>
		public const string InvoiceInDollars = "Invoice in Dollars";

		/// <summary>Icon name Invoice in Euros</summary>
		public const string InvoiceInEuros = "Invoice in Euros";

		/// <summary>Icon name Laptop</summary>
		public const string Laptop = "Laptop";

		/// <summary>Icon name Laurel Wreath</summary>
		public const string LaurelWreath = "Laurel Wreath";

		/// <summary>Icon name Lecture</summary>
		public const string Lecture = "Lecture";

		/// <summary>Icon name Lemonade Glass</summary>
		public const string LemonadeGlass = "Lemonade Glass";

		/// <summary>Icon name Light Bulb</summary>
		public const string LightBulb = "Light Bulb";

		/// <summary>Icon name Magic Wand</summary>
		public const string MagicWand = "Magic Wand";

		/// <summary>Icon name Magnifying Glass</summary>
		public const string MagnifyingGlass = "Magnifying Glass";

		/// <summary>Icon name Mail</summary>
		public const string Mail = "Mail";

		/// <summary>Icon name Marker</summary>
		public const string Marker = "Marker";

		/// <summary>Icon name Medal</summary>
		public const string Medal = "Medal";

		/// <summary>Icon name Messages</summary>
		public const string Messages = "Messages";

		/// <summary>Icon name Microscope</summary>
		public const string Microscope = "Microscope";

		/// <summary>Icon name Note</summary>
		public const string Note = "Note";

		/// <summary>Icon name Notebook with Pencil</summary>
		public const string NotebookWithPencil = "Notebook with Pencil";

		/// <summary>Icon name Mug</summary>
		public const string Mug = "Mug";

		/// <summary>Icon name Office Building</summary>
		public const string OfficeBuilding = "Office Building";

		/// <summary>Icon name Packaging Tape</summary>
		public const string PackagingTape = "Packaging Tape";

		/// <summary>Icon name Paint Brush</summary>
		public const string PaintBrush = "Paint Brush";

		/// <summary>Icon name Palette</summary>
		public const string Palette = "Palette";

		/// <summary>Icon name Palm Tree</summary>
		public const string PalmTree = "Palm Tree";

		/// <summary>Icon name PCI Card</summary>
		public const string PCICard = "PCI Card";

		/// <summary>Icon name Pencil</summary>
		public const string Pencil = "Pencil";

		/// <summary>Icon name Phone Conference</summary>
		public const string PhoneConference = "Phone Conference";

		/// <summary>Icon name Phone Receiver</summary>
		public const string PhoneReceiver = "Phone Receiver";

		/// <summary>Icon name Platform Truck</summary>
		public const string PlatformTruck = "Platform Truck";

		/// <summary>Icon name Pliers</summary>
		public const string Pliers = "Pliers";

		/// <summary>Icon name Power Drill</summary>
		public const string PowerDrill = "Power Drill";

		/// <summary>Icon name Presentation</summary>
		public const string Presentation = "Presentation";

		/// <summary>Icon name Presentation with Chart</summary>
		public const string PresentationWithChart = "Presentation with Chart";

		/// <summary>Icon name Pylon</summary>
		public const string Pylon = "Pylon";

		/// <summary>Icon name Questions and Answers</summary>
		public const string QuestionsAndAnswers = "Questions and Answers";

		/// <summary>Icon name Scales</summary>
		public const string Scales = "Scales";

		/// <summary>Icon name Scissors</summary>
		public const string Scissors = "Scissors";

		/// <summary>Icon name Screwdriver</summary>
		public const string Screwdriver = "Screwdriver";

		/// <summary>Icon name Server</summary>
		public const string Server = "Server";

		/// <summary>Icon name Set Square</summary>
		public const string SetSquare = "Set Square";

		/// <summary>Icon name Shopping Cart</summary>
		public const string ShoppingCart = "Shopping Cart";

		/// <summary>Icon name Smartphone</summary>
		public const string Smartphone = "Smartphone";

		/// <summary>Icon name Stopwatch</summary>
		public const string Stopwatch = "Stopwatch";

		/// <summary>Icon name Telephone</summary>
		public const string Telephone = "Telephone";

		/// <summary>Icon name Thermometer</summary>
		public const string Thermometer = "Thermometer";

		/// <summary>Icon name Timer</summary>
		public const string Timer = "Timer";

		/// <summary>Icon name Timesheet</summary>
		public const string Timesheet = "Timesheet";

		/// <summary>Icon name Toilet Paper</summary>
		public const string ToiletPaper = "Toilet Paper";

		/// <summary>Icon name Toolbox</summary>
		public const string Toolbox = "Toolbox";

		/// <summary>Icon name Tower Crane</summary>
		public const string TowerCrane = "Tower Crane";

		/// <summary>Icon name Truck</summary>
		public const string Truck = "Truck";

		/// <summary>Icon name Tweezers</summary>
		public const string Tweezers = "Tweezers";

		/// <summary>Icon name User 1</summary>
		public const string User1 = "User 1";

		/// <summary>Icon name User 2</summary>
		public const string User2 = "User 2";

		/// <summary>Icon name User 3</summary>
		public const string User3 = "User 3";

		/// <summary>Icon name Users 1</summary>
		public const string Users1 = "Users 1";

		/// <summary>Icon name Users 2</summary>
		public const string Users2 = "Users 2";

		/// <summary>Icon name Users 3</summary>
		public const string Users3 = "Users 3";

		/// <summary>Icon name Vacuum Cleaner</summary>
		public const string VacuumCleaner = "Vacuum Cleaner";

		/// <summary>Icon name Waster Paper Bin</summary>
		public const string WasterPaperBin = "Waster Paper Bin";

		/// <summary>Icon name Web</summary>
		public const string Web = "Web";

		/// <summary>Icon name Wheel Barrow</summary>
		public const string WheelBarrow = "Wheel Barrow";

		/// <summary>Icon name Wrench</summary>
		public const string Wrench = "Wrench";

		/// <summary>Icon name Worker</summary>
		public const string Worker = "Worker";

		/// <summary>Icon name Wrist Watch</summary>
		public const string WristWatch = "Wrist Watch";

		#endregion

	}
}
