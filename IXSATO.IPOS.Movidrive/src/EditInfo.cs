/*
 * Describes instruction operands and keeps them in a typed list. Opd carries an operand's type,
 * its display form (variable, constant, hex constant, label, comment and others), limits, position
 * and value. EditOpd adds a width and a position in the source text. EditInfo wraps CollectionBase
 * and casts every element to EditOpd. EditOpdEnumerator forwards each call to the underlying list
 * enumerator, applying the same cast.
 */
using System;
using System.Collections;

namespace IXSATO.IPOS.Movidrive
{
	public class Opd
	{
		//interne Konstanten
		public enum OPDTYP
		{
			T_BYTE = 0,
			T_WORD = 1,
			T_LONG = 2
		};
		public enum OPDFORM
		{
			D_VAR = 0,
			D_TWERT = 1,
			D_POSI = 2,
			D_KONST = 3,
			D_HEXKONST = 4,
			D_MARKE = 5,
			D_COMMENT = 6,
			D_INPUT = 7,
			D_INPUT8 = 8
		};

		public OPDTYP Typ;
		public OPDFORM Darstell;
		public int lMin;
		public int lMax;
		public byte bBytePosInHex;
		public ushort wBlockNr;
		public int lWert;
		public Opd(OPDFORM dar)
		{
			Darstell = dar;
		}
		public Opd(){}
	} 

	public class EditOpd : Opd
	{
		public byte bBreite;
		public byte bPosInQuellText;
		public EditOpd(OPDFORM dar, byte breite, byte posQuell)
			: base(dar)
		{
			bBreite = breite;
			bPosInQuellText = posQuell;
		}
	}

	public class EditInfo : CollectionBase
	{
		public EditInfo(){}

		/// <summary>
		/// Copies only the references from iap, so both collections then share the same EditOpd
		/// objects.
		/// </summary>
		public EditInfo(EditInfo iap)
		{
			AddRange(iap);
		}

		public EditOpd this[int index]
		{
			get
			{
				return ((EditOpd)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(EditOpd iaz)
		{
			return List.Add(iaz);
		}
		public void AddRange(EditOpd[] iaz)
		{
			foreach(EditOpd iapd in iaz)
			{
				List.Add(iapd);
			}
		}
		public void AddRange(EditInfo iap)
		{
			for(int i=0; i<iap.Count; i++)
			{
				Add(iap[i]);
			}
		}

		public bool Contains(EditOpd iaz)
		{
			return List.Contains(iaz);
		}
		public void CopyTo(EditOpd[] array, int index)
		{
			List.CopyTo(array, index);
		}
		public int IndexOf(EditOpd iaz)
		{
			return List.IndexOf(iaz);
		}
		public void Insert(int index, EditOpd iaz)
		{
			List.Insert(index, iaz);
		}
		public void Remove(EditOpd iaz)
		{
			List.Remove(iaz);
		}

		/// <summary>
		/// Hides CollectionBase.GetEnumerator so that foreach over an EditInfo yields EditOpd
		/// without casts.
		/// </summary>
		public new EditOpdEnumerator GetEnumerator()
		{
			return new EditOpdEnumerator(this);
		}
	}

	public class EditOpdEnumerator : IEnumerator
	{
		private IEnumerator		baseEnumerator;
		private IEnumerable		temp;
		/// <summary>
		/// Calls GetEnumerator through IEnumerable. That reaches CollectionBase's list enumerator
		/// rather than the hiding method above, so construction does not recurse.
		/// </summary>
		public EditOpdEnumerator( EditInfo mappings )
		{
			this.temp						= mappings;
			this.baseEnumerator				= temp.GetEnumerator();
		}

		public EditOpd Current
		{
			get
			{
				return (EditOpd)(baseEnumerator.Current);
			}
		}
		object IEnumerator.Current
		{ get { return( baseEnumerator.Current ); } }

		public bool MoveNext()
		{ return( baseEnumerator.MoveNext() ); }

		bool IEnumerator.MoveNext()
		{ return( baseEnumerator.MoveNext() ); }

		public void Reset()
		{ baseEnumerator.Reset(); }

		void IEnumerator.Reset()
		{ baseEnumerator.Reset(); }
	}
}
