/*
 * Sorts add-in file entries, registry values and plain strings in ascending or descending order.
 * Each class implements IComparer<T> for one item type, compares one name string with the current
 * culture's rules, and takes its direction once in the constructor. Any generic sort such as
 * List<T>.Sort can use an instance. Each class declares its own SortingDirection enum, so the enum
 * values of one comparer cannot be passed to another without a cast.
 */
using System;
using System.Collections.Generic;
using static DranoNor.FileSystemTag2;
using static DranoNor.RegistryTag2;

namespace DranoNor
{
	/// <summary>
	/// Orders AddInFile items by FileName; the direction is fixed when the instance is built.
	/// </summary>
	public class AddInFileComparer : IComparer<AddInFile>
	{
		public enum SortingDirection { Asending = 0, Descending=1}
		private SortingDirection cvSortDirec;
		public AddInFileComparer(SortingDirection sd)
		{
			cvSortDirec = sd;
		}
		public int Compare(AddInFile x, AddInFile y)
		{
			// A null name sorts before any non-null name. Negating turns the order round: "a"
			// against "b" gives a negative value ascending and a positive one descending.
			int RetVal = string.Compare(x.FileName, y.FileName);
			if (cvSortDirec == SortingDirection.Asending)
				return RetVal;
			else
				return RetVal * -1;
		}
	}
	public class AddInRegDwordComparer : IComparer<AddInRegDword>
	{
		public enum SortingDirection { Asending = 0, Descending=1}
		private SortingDirection cvSortDirec;
		public AddInRegDwordComparer(SortingDirection sd)
		{
			cvSortDirec = sd;
		}
		public int Compare(AddInRegDword x, AddInRegDword y)
		{
			int RetVal = string.Compare(x.Name, y.Name);
			if (cvSortDirec == SortingDirection.Asending)
				return RetVal;
			else
				return RetVal * -1;
		}
	}
	public class AddInRegBinaryComparer : IComparer<AddInRegBinary>
	{
		public enum SortingDirection { Asending = 0, Descending=1}
		private SortingDirection cvSortDirec;
		public AddInRegBinaryComparer(SortingDirection sd)
		{
			cvSortDirec = sd;
		}
		public int Compare(AddInRegBinary x, AddInRegBinary y)
		{
			int RetVal = string.Compare(x.Name, y.Name);
			if (cvSortDirec == SortingDirection.Asending)
				return RetVal;
			else
				return RetVal * -1;
		}
	}
	public class AddInRegStringComparer : IComparer<AddInRegString>
	{
		public enum SortingDirection { Asending = 0, Descending=1}
		private SortingDirection cvSortDirec;
		public AddInRegStringComparer(SortingDirection sd)
		{
			cvSortDirec = sd;
		}
		public int Compare(AddInRegString x, AddInRegString y)
		{
			int RetVal = string.Compare(x.Name, y.Name);
			if (cvSortDirec == SortingDirection.Asending)
				return RetVal;
			else
				return RetVal * -1;
		}
	}
	/// <summary>
	/// Inside the DranoNor namespace, the plain name StringComparer refers to this class rather
	/// than System.StringComparer.
	/// </summary>
	public class StringComparer : IComparer<string>
	{
		public enum SortingDirection { Asending = 0, Descending=1}
		private SortingDirection cvSortDirec;
		public StringComparer (SortingDirection sd)
		{
			cvSortDirec = sd;
		}
		public int Compare(string x, string y)
		{
			int RetVal = string.Compare(x, y);
			if (cvSortDirec == SortingDirection.Asending)
				return RetVal;
			else
				return RetVal * -1;
		}
	}
}
