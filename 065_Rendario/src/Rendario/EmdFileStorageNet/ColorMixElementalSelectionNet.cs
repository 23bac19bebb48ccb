/*
 * Represents one element selected in a colour mix. The constructor checks the atomic number
 * against the symbol table, creates the group named by the element's symbol and records
 * AtomicNumber on it. Setting IColor stores the colour as an attribute of that group, and the
 * getter returns the last colour set.
 */
using System;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	public partial class ColorMixElementalSelectionNet
	{
		/// <summary>
		/// The table has 118 symbols indexed by atomic number minus one, so 26 gives Fe.
		/// </summary>
		private static readonly string[] symbols = ("H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr " +
			"Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb Lu Hf Ta W Re Os Ir Pt " +
			"Au Hg Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr Rf Db Sg Bh Hs Mt Ds Rg Cn Nh Fl Mc Lv Ts Og").Split(' ');

		private readonly EmdGroup group;

		private IColorNet color;

		/// <summary>
		/// Makes the element's group, named by its symbol, in the colour mix group.
		/// </summary>
		internal ColorMixElementalSelectionNet(EmdGroup colorMix, int atomicNumber)
		{
			// This rejects zero, negative numbers and anything past the table, so ElementName can
			// never index outside it.
			if (atomicNumber < 1 || atomicNumber > symbols.Length)
			{
				throw new ArgumentOutOfRangeException("atomicNumber", atomicNumber, "Not an element's atomic number.");
			}
			this.AtomicNumber = atomicNumber;
			this.group = colorMix.Group(this.ElementName);
			this.group.SetAttribute("AtomicNumber", atomicNumber);
		}

		public virtual int AtomicNumber { get; }

		public virtual string ElementName
		{
			get
			{
				return symbols[this.AtomicNumber - 1];
			}
		}

		public virtual IColorNet IColor
		{
			get
			{
				return this.color;
			}
			set
			{
				// The colour is written first, so if the write throws, the cached colour keeps its
				// old value.
				ColorMixNet.WriteColor(this.group, value);
				this.color = value;
			}
		}
	}
}
