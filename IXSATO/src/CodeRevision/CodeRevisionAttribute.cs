using System;

namespace IXSATO.CodeRevision
{
	/// <summary>
	/// Attribut zur Dokumentation von Aenderungen an einem Quellcodeelement.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true)]
	public sealed class CodeRevisionAttribute : Attribute
	{
		/// <summary>
		/// Constructor of reflection environment.
		/// </summary>
		/// <param name="author">Name of developer.</param>
		/// <param name="date">Date of modification.</param>
		public CodeRevisionAttribute(string author, string date)
		{
			this.author = author;
			this.date = date;
		}


		/// <summary>
		/// Constructor of reflection environment.
		/// </summary>
		/// <param name="author">Name of developer.</param>
		/// <param name="date">Date of modification.</param>
		/// <param name="comment">Describe the modification.</param>
		public CodeRevisionAttribute(string author, string date, string comment)
		{
			this.author = author;
			this.date = date;
			// Goes through the property setter; a null comment is stored as is and read back as
			// "".
			Comment = comment;
		}

		/// <summary>
		/// Stays null when the two-argument constructor is used; the getter maps that to an empty
		/// string.
		/// </summary>
		private string author;
		/// <summary>
		/// Represents the creator of the modification.
		/// </summary>
		public string Author
		{
			get
			{
				if ( author != null )
					return author;
				else
					return "";
			}
		}

		private string date;
		/// <summary>
		/// Represents the date of the modification.
		/// </summary>
		public string Date
		{
			// Unlike Author and Comment, returns null unchanged when null was passed in.
			get { return date; }
		}

		private string comment;
		/// <summary>
		/// Describes the modification.
		/// </summary>
		public string Comment
		{
			get
			{
				if ( comment != null )
					return comment;
				else
					return "";
			}
			set
			{
				comment = value;
			}
		}

		/// <summary>
		/// Provides a string containing the complete set of information.
		/// </summary>
		/// <returns>TextString</returns>
		public override string ToString()
		{
			// Author and Comment never yield null here, so only Date can add an empty part to the
			// text.
			return Date + " : " + Comment + " (" + Author + ")";
		}
	}
}
