using System;
using System.Drawing;
using System.Xml.Serialization;
using EasyProgressBar;

namespace TestClient {
	/// <summary>
	/// Saved files depend on names. A binary formatter stores private field names, while
	/// XmlSerializer stores public property names and needs the public parameterless constructor
	/// below. Renaming either one stops older files from loading.
	/// </summary>
	[DataSaver("ApplicationSettings.xml", TypeSerializer = SerializerType.Xml)]
	[Serializable] // Atrybut z wbudowanej biblioteki .NET, mówiący, że ta klasa nadaje się do serializowania
	public class ApplicationSettings {
		/// <summary>
		/// Ostatnia lokalizacja programu
		/// </summary>
		private Point formLocation;

		/// <summary>
		/// Ile cyfr ma mieć licznik
		/// </summary>
		private int digits;

		/// <summary>
		/// Stan paska postępu
		/// </summary>
		private int progressValue;

		/// <summary>
		/// Wartość komponentu alpha (przezroczystość) koloru tła
		/// </summary>
		private byte alpha;

		/// <summary>
		/// Wartość komponentu czerwonego kolorepaska postępu
		/// </summary>
		private byte red;

		/// <summary>
		/// Wartość komponentu zielonego kolorepaska postępu
		/// </summary>
		private byte green;

		/// <summary>
		/// Wartość komponentu niebiskiego kolorepaska postępu
		/// </summary>
		private byte blue;

		/// <summary>
		/// Czy cyfry mają być narysowane czy nie
		/// </summary>
		private bool digitDrawEnabled;

		/// <summary>
		/// Czy tło ma być kolorowane czy nie
		/// </summary>
		private bool colorizerEnabled;

		/// <summary>
		/// Czy tło ma być przeźroczyste czy nie
		/// </summary>
		private bool transparencyEnabled;

		/// <summary>
		/// Ułożenie liczby na pasku postępu
		/// </summary>
		private EasyProgressBar.EasyProgressBar.GradientDigitBox.DigitalNumberLayout numberSide;

		private EasyProgressBarBorderStyle borderStyle;

		/// <summary>
		/// Konstruktor bezargumentowy
		/// </summary>
		public ApplicationSettings() {

		}

		/// <summary>
		/// Konstruktor argumentowy
		/// </summary>
		/// <param name="formLocation">Lokalizacja programu na ekranie</param>
		public ApplicationSettings(Point formLocation) {
			// Only the location is set here. Every other setting keeps its default of zero, false
			// or the enum's zero value, so Alpha starts at 0.
			this.FormLocation = formLocation;
		}

		~ApplicationSettings() { GC.SuppressFinalize(this); }

		/// <summary>
		/// Ostatnia lokalizacja programu
		/// </summary>
		public Point FormLocation {
			get { return formLocation; }
			set { formLocation = value; }
		}

		/// <summary>
		/// Ile cyfr ma mieć licznik
		/// </summary>
		public int DigitCount {
			// This is not range-checked, so zero, negative or oversized counts are stored and
			// restored unchanged.
			get { return digits; }
			set { digits = value; }
		}

		/// <summary>
		/// Stan paska postępu
		/// </summary>
		public int ProgressValue {
			// This is not clamped to the progress bar's range here.
			get { return progressValue; }
			set { progressValue = value; }
		}

		/// <summary>
		/// Wartość komponentu red koloru tła
		/// </summary>
		public byte Red {
			get { return red; }
			set { red = value; }
		}

		/// <summary>
		/// Wartość komponentu green koloru tła
		/// </summary>
		public byte Green {
			get { return green; }
			set { green = value; }
		}

		/// <summary>
		/// Wartość komponentu blue koloru tła
		/// </summary>
		public byte Blue {
			get { return blue; }
			set { blue = value; }
		}

		/// <summary>
		/// Wartość komponentu Alpha koloru tła
		/// </summary>
		public byte Alpha {
			// The color is kept as four separate bytes from 0 to 255, e.g. Alpha 255, Red 0, Green
			// 128, Blue 0 for opaque green.
			get { return alpha; }
			set { alpha = value; }
		}

		/// <summary>
		/// Czy cyfry mają być narysowane czy nie
		/// </summary>
		public bool IsDigitDrawEnabled {
			get { return digitDrawEnabled; }
			set { digitDrawEnabled = value; }
		}

		/// <summary>
		/// Czy tło ma być kolorowane czy nie
		/// </summary>
		public bool IsColorizerEnabled {
			get { return colorizerEnabled; }
			set { colorizerEnabled = value; }
		}

		/// <summary>
		/// Czy tło ma być przeźroczyste czy nie
		/// </summary>
		public bool IsTransparencyEnabled {
			get { return transparencyEnabled; }
			set { transparencyEnabled = value; }
		}

		/// <summary>
		/// Ułożenie liczby na pasku postępu
		/// </summary>
		public EasyProgressBar.EasyProgressBar.GradientDigitBox.DigitalNumberLayout NumberSide {
			get { return numberSide; }
			set { numberSide = value; }
		}

		public EasyProgressBarBorderStyle BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; }
		}
	}
}
