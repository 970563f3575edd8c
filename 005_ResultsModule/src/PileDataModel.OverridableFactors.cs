/*
 * Pile factors S0, Ap, Sp, Ss and Sw each pair a computed default with a stored override and a
 * user-modified flag. While the flag is clear, the getter recomputes the default from current pile
 * and soil data on every read. While it is set, the getter returns the stored value. Setters store
 * the value, set or clear the flag and raise PropertyChanged; only the S0, Ap and Sp setters also
 * call OnKChanged.
 */
namespace ResultsModule
{
	using GeoCommonUtils.ControlUpdate;
	using System;
	using System.ComponentModel;

	public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
	{
		#region properties

		public double S0
		{
			get
			{
				double result;
				if (this.IsS0UserModified)
				{
					result = this.CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF;
				}
				else
				{
					result = this.GetS0();
				}
				return result;
			}
			set
			{
				// The comparison is with the stored field, not with the getter. Assigning a value
				// equal to the stored field is ignored, even while the flag is clear and the
				// getter shows the computed default.
				if (value != this.CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF)
				{
					this.CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF = value;
					this.IsS0UserModified = true;
					this.OnKChanged(this, "S0");
					this.OnPropertyChanged("S0");
				}
			}
		}

		public double GetS0()
		{
			// Takes 1% of D with a floor of 0.005. For example, D = 0.3 gives 0.003, which is
			// raised to 0.005, and D = 0.8 gives 0.008.
			return (this.D * 0.01 >= 0.005) ? (this.D * 0.01) : 0.005;
		}

		public bool IsS0UserModified
		{
			get
			{
				return this.KBPMIABIJNIKFGCMONEHKMPIKICMLABKHEMF;
			}
			set
			{
				if (this.KBPMIABIJNIKFGCMONEHKMPIKICMLABKHEMF != value)
				{
					this.KBPMIABIJNIKFGCMONEHKMPIKICMLABKHEMF = value;
					this.OnPropertyChanged("IsS0UserModified");
				}
			}
		}

		public double Ap
		{
			get
			{
				double result;
				if (this.IsApUserModified)
				{
					result = this.LFJNGHKFLPNBKBJANHDAOJGDDFNJBIBEJEKI;
				}
				else
				{
					result = this.GetAp();
				}
				return result;
			}
			set
			{
				// The flag follows whether the value differs from the default at two decimals.
				// With GetAp() = 0.1257, assigning 0.13 clears the flag, so the getter returns the
				// unrounded 0.1257; assigning 0.15 sets it, so 0.15 is returned.
				if (Math.Round(value, 2) != Math.Round(this.GetAp(), 2))
				{
					this.IsApUserModified = true;
				}
				else
				{
					this.IsApUserModified = false;
				}
				// The stored override is always rounded to two decimals, even when the flag ends
				// up cleared.
				this.LFJNGHKFLPNBKBJANHDAOJGDDFNJBIBEJEKI = Math.Round(value, 2);
				this.OnKChanged(this, "Ap");
				this.OnPropertyChanged("Ap");
			}
		}

		public double GetAp()
		{
			double result = 0.0;
			// Cohesive versus non-cohesive base soil picks the multipliers below.
			bool ionFlag = this.BaseSoil.IsCohesive;
			switch (this.CurrentSection)
			{
			case PileDataModel.AllSections.S00_Circular:
			case PileDataModel.AllSections.S02_Rectangle:
				// Circle area from Dp. For example, Dp = 0.4 gives about 0.1257; a Franki pile on
				// non-cohesive soil scales this by 1.75 to about 0.2199.
				result = Math.PI * this.Dp * this.Dp / 4.0;
				if (this.CurrentType == AllTypes.T05_Franki)
				{
					if (ionFlag) result = 1.5 * result;
					else result = 1.75 * result;
				}
				else if (this.CurrentType == AllTypes.T06_Vibro && !ionFlag)
				{
					result = 1.1 * result;
				}
				break;
			case PileDataModel.AllSections.S01_Square:
				result = this.Square_A * this.Square_A;
				break;
			case PileDataModel.AllSections.S03_Complex:
				// Complex sections use Surface_A directly on cohesive soil and 1.3 times it
				// otherwise.
				if (ionFlag) result = Surface_A;
				else result = 1.3 * Surface_A;
				break;
			case PileDataModel.AllSections.S04_Wall:
			default:
				// Wall sections and any unlisted section fall back to the circle-area formula.
				result = Math.PI * this.Dp * this.Dp / 4.0;
				break;
			}

			return result;
		}

		public bool IsApUserModified
		{
			get
			{
				return this.PBDKDMNKBBAHPCLANABBOBFKLKJFFMEPBHGI;
			}
			set
			{
				if (this.PBDKDMNKBBAHPCLANABBOBFKLKJFFMEPBHGI != value)
				{
					this.PBDKDMNKBBAHPCLANABBOBFKLKJFFMEPBHGI = value;
					this.OnPropertyChanged("IsApUserModified");
				}
			}
		}

		public double Sp
		{
			get
			{
				double result;
				if (this.IsSpUserModified)
				{
					result = this.AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI;
				}
				else
				{
					result = this.GetSp();
				}
				return result;
			}
			set
			{
				if (value != this.AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI)
				{
					this.AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI = value;
					this.IsSpUserModified = true;
					this.OnKChanged(this, "Sp");
					this.OnPropertyChanged("Sp");
				}
			}
		}

		public double GetSp()
		{
			// GetSp, GetSs and GetSw each run CalculateSSS on BaseSoil separately and keep only
			// one member of its result.
			return this.CalculateSSS(BaseSoil).Sp;
        }


        public bool IsSpUserModified
		{
			get
			{
				return this.FCEDLDBMDFDPBOCFBBJPACNKFDJDLIEGDNEI;
			}
			set
			{
				if (this.FCEDLDBMDFDPBOCFBBJPACNKFDJDLIEGDNEI != value)
				{
					this.FCEDLDBMDFDPBOCFBBJPACNKFDJDLIEGDNEI = value;
					this.OnPropertyChanged("IsSpUserModified");
				}
			}
		}

		public double Ss
		{
			get
			{
				// The getter returns the stored value while IsSsUserModified is set, as Sw's does
				// while IsSwUserModified is.
				double result;
				if (this.IsSsUserModified)
				{
					result = this.IBCPAACMOLDJNMFBEIJJNDFBNHKPGJFKDOJN;
				}
				else
				{
					result = this.GetSs();
				}
				return result;
			}
			set
			{
				if (value != this.IBCPAACMOLDJNMFBEIJJNDFBNHKPGJFKDOJN)
				{
					this.IBCPAACMOLDJNMFBEIJJNDFBNHKPGJFKDOJN = value;
					this.IsSsUserModified = true;
					this.OnPropertyChanged("Ss");
				}
			}
		}

		public double GetSs()
		{
		    return this.CalculateSSS(BaseSoil).Ss;
		}

		public bool IsSsUserModified
		{
			get
			{
				return this.BMNCMBOPHEKNGDODNFJBGBAFIHNADHDALPKM;
			}
			set
			{
				if (this.BMNCMBOPHEKNGDODNFJBGBAFIHNADHDALPKM != value)
				{
					this.BMNCMBOPHEKNGDODNFJBGBAFIHNADHDALPKM = value;
					this.OnPropertyChanged("IsSsUserModified");
				}
			}
		}

		public double Sw
		{
			get
			{
				return this.IsSwUserModified ? this.HCIEEDPGADOJJILHGLALBEOLMGMHJBKJOKJA : this.GetSw();
			}
			set
			{
				if (value != this.HCIEEDPGADOJJILHGLALBEOLMGMHJBKJOKJA)
				{
					this.HCIEEDPGADOJJILHGLALBEOLMGMHJBKJOKJA = value;
					this.IsSwUserModified = true;
					this.OnPropertyChanged("Sw");
				}
			}
		}

		public double GetSw()
		{
		    return this.CalculateSSS(BaseSoil).Sw;
		}

		public bool IsSwUserModified
		{
			get
			{
				return this.OCMCFKAMNLDMLAAJGKIFFDGLNCEOKLDLHJDN;
			}
			set
			{
				if (this.OCMCFKAMNLDMLAAJGKIFFDGLNCEOKLDLHJDN != value)
				{
					this.OCMCFKAMNLDMLAAJGKIFFDGLNCEOKLDLHJDN = value;
					this.OnPropertyChanged("IsSwUserModified");
				}
			}
		}
		#endregion
	}
}
