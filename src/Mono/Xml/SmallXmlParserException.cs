/*
 * Exception for XML parse errors that puts the line and column in its message and exposes both.
 */
using System;

namespace Mono.Xml
{
	class SmallXmlParserException : SystemException
	{
		int line;
		int column;

		/// <summary>
		/// For example, msg "Bad tag" at 3, 5 gives "Bad tag. At (3,5)".
		/// </summary>
		public SmallXmlParserException (string msg, int line, int column) 
			: base (String.Format ("{0}. At ({1},{2})", msg, line, column))
		{
			this.line = line;
			this.column = column;
		}

		public int Line {
			get { return line; }
		}

		public int Column {
			get { return column; }
		}
	}
}
