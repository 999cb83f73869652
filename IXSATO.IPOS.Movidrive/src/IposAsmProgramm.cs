using System;
using System.Collections;

namespace IXSATO.IPOS.Movidrive
{
	/// <summary>
	/// Assembler source as an ordered list of lines; a line index is also the source line number
	/// minus one.
	/// </summary>
	public class IposAsmProgramm : CollectionBase
	{
		public IposAsmProgramm()
		{
		}		
		/// <summary>
		/// Copies the list of references; the lines themselves are shared with the source program.
		/// </summary>
		public IposAsmProgramm(IposAsmProgramm iap)
		{
			AddRange(iap);
		}
		/// <summary>
		/// Lässt die i. Zeile eines Assemblerprogrammes zurückgeben
		/// </summary>
		public IposAsmZeile this[int index]
		{
			get
			{
				return ((IposAsmZeile)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// Fügt eine Programmzeile am Programmende hinzu
		/// </summary>
		/// <param name="iaz">Assemblerzeile</param>
		/// <returns>Index, an dem Programmzeile eingefügt wurde</returns>
		public int Add(IposAsmZeile iaz)
		{
			return List.Add(iaz);
		}
		/// <summary>
		/// fügt auf einmal mehrere Programmzeilen am Programmende ein
		/// </summary>
		public void AddRange(IposAsmZeile[] iaz)
		{
			foreach(IposAsmZeile iapd in iaz)
			{
				List.Add(iapd);
			}
		}
		/// <summary>
		/// fügt auf einmal mehrere Programmzeilen am Programmende ein
		/// </summary>
		/// <param name="iap">Programm / mehrere Programmzeilen</param>
		public void AddRange(IposAsmProgramm iap)
		{
			for(int i=0; i<iap.Count; i++)
			{
				Add(iap[i]);
			}
		}
		/// <summary>
		/// fragt, ob eine bestimmte Assemblerzeile im Programm existiert
		/// </summary>
		/// <param name="iaz">Programmzeile</param>
		/// <returns>true, bei Vorhandensein</returns>
		public bool Contains(IposAsmZeile iaz)
		{
			return List.Contains(iaz);
		}
		public void CopyTo(IposAsmZeile[] array, int index)
		{
			List.CopyTo(array, index);
		}
		/// <summary>
		/// prüft, ob eine bestimmte Programmzeile existiert und ermittelt gleichzeitig den Index dazu
		/// </summary>
		/// <param name="iaz">Programmzeile</param>
		/// <returns>Index (wenn nicht vorhanden, dann -1)</returns>
		public int IndexOf(IposAsmZeile iaz)
		{
			return List.IndexOf(iaz);
		}
		/// <summary>
		/// fügt eine neue Programmzeile in ein Programm an einer bestimmten stelle ein
		/// </summary>
		/// <param name="index">gewünschte Stelle im Programm</param>
		/// <param name="iaz">einzufügende Programmzeile</param>
		public void Insert(int index, IposAsmZeile iaz)
		{
			List.Insert(index, iaz);
		}
		/// <summary>
		/// entfernt eine bestimmte Programmzeile aus einem Programm
		/// </summary>
		/// <param name="iaz">zu entfernende Programmzeile</param>
		public void Remove(IposAsmZeile iaz)
		{
			List.Remove(iaz);
		}

		/// <summary>
		/// Typed enumerator so foreach yields IposAsmZeile directly.
		/// </summary>
		public new IposAsmZeileEnumerator GetEnumerator()
		{
			return new IposAsmZeileEnumerator(this);
		}
	}

	public class IposAsmZeileEnumerator : IEnumerator
	{
		private IEnumerator		baseEnumerator;
		private IEnumerable		temp;

		public IposAsmZeileEnumerator( IposAsmProgramm mappings )
		{
			this.temp						= mappings;
			this.baseEnumerator				= temp.GetEnumerator();
		}

		public IposAsmZeile Current
		{
			get
			{
				return ((IposAsmZeile)(baseEnumerator.Current));
			}
		}

		object IEnumerator.Current
		{ 
			get 
			{ 
				return( baseEnumerator.Current ); 
			} 
		}

		public bool MoveNext()
		{
			return(baseEnumerator.MoveNext()); 
		}

		bool IEnumerator.MoveNext()
		{ 
			return( baseEnumerator.MoveNext() ); 
		}

		public void Reset()
		{ 
			baseEnumerator.Reset(); 
		}

		void IEnumerator.Reset()
		{ 
			baseEnumerator.Reset(); 
		}
	}

	/// <summary>
	/// One source line; the fixed columns of Text matter: column 2 holds ';' for comments or "M"
	/// for a label.
	/// </summary>
	public class IposAsmZeile
	{
		public byte OpCode;
		public byte SubCode;
		public string Text;
		public short IndexOpn;
		public IposAsmZeile(byte op, byte sub, string txt)
		{
			OpCode = op;
			SubCode = sub;
			Text = txt;
		}

		/// <summary>
		/// Used by the disassembler, which sets the table index and then OpCode and SubCode.
		/// </summary>
		public IposAsmZeile(short ind, string txt)
		{
			IndexOpn = ind;
			Text = txt;
		}
	}
}
