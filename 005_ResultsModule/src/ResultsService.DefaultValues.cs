namespace ResultsModule
{
	using System.Reflection.Emit;

	public partial class ResultsService : IResultsValidation, IResultsService, System.Runtime.Serialization.ISerializable, System.ComponentModel.INotifyPropertyChanged
	{
		#region Class

		/// <summary>
		/// Class contains default properties values of inquiry file.
		/// </summary>
		public class DefaultValues
		{
			#region Fields

			/// <summary>
			/// With the parameterless constructor, Symbol stays null and GammaPrim stays without a
			/// value until they are set. The other parameters start at 0.0, so 0.0 cannot tell an
			/// unset value from a real zero.
			/// </summary>
			private string symbol = null;
			private double zc = 0.0d;
			private double sn = 0.0d;
			/// <summary>
			/// This is the only nullable soil parameter, so callers must check HasValue before
			/// reading it.
			/// </summary>
			private double? gammaPrim = null;
			private double ss = 0.0d;
			private double sw = 0.0d;
			private double a2 = 0.0d;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="DefaultValues"/> class.
			/// </summary>
			public DefaultValues()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="DefaultValues"/> class.
			/// </summary>
			/// <param name="_Symbol">The _ symbol.</param>
			/// <param name="_Zc">The _ zc.</param>
			/// <param name="_Sn">The _ sn.</param>
			/// <param name="_GammaPrim">The _ gamma prim.</param>
			/// <param name="_Ss">The _ ss.</param>
			/// <param name="_Sw">The _ sw.</param>
			/// <param name="_A2">The _ a2.</param>
			public DefaultValues(string _Symbol, double _Zc, double _Sn, double? _GammaPrim, double ss, double sw, double a2)
			{
				// Values are assigned through the properties, which store them without any check,
				// so null symbols, negative or NaN numbers are kept as given.
				Symbol = _Symbol;
				Zc = _Zc;
				Sn = _Sn;
				// A null passed here keeps GammaPrim without a value. It does not become zero.
				GammaPrim = _GammaPrim;
				Ss = ss;
				Sw = sw;
				A2 = a2;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Gets or sets the symbol.
			/// </summary>
			/// <value>The symbol.</value>
			public string Symbol
			{
				get
				{
					return this.symbol;
				}

				set
				{
					this.symbol = value;
				}
			}

			/// <summary>
			/// Gets or sets the zc.
			/// </summary>
			/// <value>The zc.</value>
			public double Zc
			{
				get
				{
					return this.zc;
				}

				set
				{
					this.zc = value;
				}
			}

			/// <summary>
			/// Gets or sets the sn.
			/// </summary>
			/// <value>The sn.</value>
			public double Sn
			{
				get
				{
					return this.sn;
				}

				set
				{
					this.sn = value;
				}
			}

			/// <summary>
			/// Gets or sets the gamma prim.
			/// </summary>
			/// <value>The gamma prim.</value>
			public double? GammaPrim
			{
				get
				{
					return this.gammaPrim;
				}

				set
				{
					this.gammaPrim = value;
				}
			}

			/// <summary>
			/// Gets or sets the ss.
			/// </summary>
			/// <value>The ss.</value>
			public double Ss
			{
				get
				{
					return this.ss;
				}

				set
				{
					this.ss = value;
				}
			}

			/// <summary>
			/// Gets or sets the sw.
			/// </summary>
			/// <value>The sw.</value>
			public double Sw
			{
				get
				{
					return this.sw;
				}

				set
				{
					this.sw = value;
				}
			}

			/// <summary>
			/// Gets or sets the a2.
			/// </summary>
			/// <value>The a2.</value>
			public double A2
			{
				get
				{
					return this.a2;
				}

				set
				{
					this.a2 = value;
				}
			}
			#endregion
		}

		#endregion
	}
}
