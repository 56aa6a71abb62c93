/*
 * Checks how member usage on STL containers, strings, exceptions and arrays is rewritten into Java
 * calls. Each converter takes the line by ref together with the start and end of the variable
 * name, edits the line in place, and can move those bounds. A second class checks how container
 * type names are classified and how template arguments are counted.
 */
using Xunit;

public class CollectionsTests
{
	/// <summary>
	/// Sets start and end around the first "myList" and passes the element type "&lt;int&gt;", the
	/// same way the converter is called from real code.
	/// </summary>
	private static string ConvertVector(string line)
	{
		int start = line.IndexOf("myList");
		int end = start + "myList".Length;
		MemberUsageConverter.ConvertArrayListUsage(ref line, "myList", "<int>", ref start, ref end);
		return line;
	}

	private static string ConvertMap(string line)
	{
		int start = line.IndexOf("myDictionary");
		int end = start + "myDictionary".Length;
		MemberUsageConverter.ConvertMapUsage(ref line, "myDictionary", ref start, ref end);
		return line;
	}

	[Fact]
	public void VectorCallsAndIndexingBecomeArrayListMethods()
	{
		Assert.Equal("\t\tmyList.add(1);", ConvertVector("\t\tmyList.push_back(1);"));
		// Assignment to an element becomes set(index, value), and a read becomes get(index).
		Assert.Equal("\t\tmyList.set(0, i);", ConvertVector("\t\tmyList[0] = i;"));
		Assert.Equal("\t\ti = myList.get(0);", ConvertVector("\t\ti = myList[0];"));
		Assert.Equal("if (myList.get(i + 1) == 2)", ConvertVector("if (myList[i + 1] == 2)"));
		// A compound assignment is spelled out as set of the element read with get plus 3.
		Assert.Equal("myList.set(i, myList.get(i) + 3);", ConvertVector("myList[i] += 3;"));
		// back() becomes a get of the last index, size() - 1.
		Assert.Equal("x = myList.get(myList.size() - 1);", ConvertVector("x = myList.back();"));
		Assert.Equal("bool b = myList.isEmpty();", ConvertVector("bool b = myList.empty();"));
	}

	[Fact]
	public void MapInsertEraseAndIndexingBecomeHashMapMethods()
	{
		// A make_pair argument and a braced pair both become put(key, value).
		Assert.Equal("\t\tmyDictionary.put(s, 1);", ConvertMap("\t\tmyDictionary.insert(std::make_pair(s, 1));"));
		Assert.Equal("myDictionary.put(s, 1);", ConvertMap("myDictionary.insert({s, 1});"));
		Assert.Equal("\t\tmyDictionary.put(s, 2);", ConvertMap("\t\tmyDictionary[s] = 2;"));
		Assert.Equal("\t\tint j = myDictionary.get(s);", ConvertMap("\t\tint j = myDictionary[s];"));
		Assert.Equal("\t\tmyDictionary.remove(s);", ConvertMap("\t\tmyDictionary.erase(s);"));
		Assert.Equal("\t\tbool b = myDictionary.isEmpty();", ConvertMap("\t\tbool b = myDictionary.empty();"));
		// The whole "count(k) > 0" test becomes containsKey, comparison included.
		Assert.Equal("if (myDictionary.containsKey(k))", ConvertMap("if (myDictionary.count(k) > 0)"));
	}

	[Fact]
	public void OtherContainersStringsAndPairsUseJavaMembers()
	{
		string line = "s.push(1);";
		// start and end mark the span of the variable name "s", which here is just index 0 to 1.
		int start = 0, end = 1;
		MemberUsageConverter.ConvertQueueUsage(ref line, "<int>", ref start, ref end);
		Assert.Equal("s.offer(1);", line);
		line = "x = s.top();";
		start = 4; end = 5;
		MemberUsageConverter.ConvertStackUsage(ref line, "<int>", ref start, ref end);
		Assert.Equal("x = s.peek();", line);
		line = "s.insert(3);";
		start = 0; end = 1;
		MemberUsageConverter.ConvertSetUsage(ref line, "s", ref start, ref end);
		Assert.Equal("s.add(3);", line);
		line = "t = s.substr(1, n);";
		start = 4; end = 5;
		MemberUsageConverter.ConvertStringUsage(ref line, "s", ref start, ref end);
		Assert.Equal("t = s.substring(1, n);", line);
		line = "c = s[2];";
		// start and end still hold 4 and 5 from the previous call, which is where "s" sits in this
		// line too.
		MemberUsageConverter.ConvertStringUsage(ref line, "s", ref start, ref end);
		Assert.Equal("c = s.charAt(2);", line);
		line = "m = e.what();";
		MemberUsageConverter.ConvertExceptionUsage(ref line, 5);
		Assert.Equal("m = e.getMessage();", line);
		line = "n = sizeof(a) / sizeof(a[0]);";
		// 11 and 12 bound the "a" inside the first sizeof, and the whole "sizeof(a) /
		// sizeof(a[0])" becomes a.length.
		Assert.True(MemberUsageConverter.ConvertArrayUsage(ref line, "a", 11, 12));
		Assert.Equal("n = a.length;", line);
	}
}

public class ContainerKindTests
{
	[Fact]
	public void StlAndJavaContainerNamesAreRecognised()
	{
		// STL names are recognised with or without "std::", while Java names are not.
		Assert.Equal(_g2892.STLVector, StdContainers.GetStlContainerKind("std::vector"));
		Assert.Equal(_g2892.STLUnorderedMap, StdContainers.GetStlContainerKind("unordered_map"));
		Assert.Equal(_g2892.None, StdContainers.GetStlContainerKind("ArrayList"));
		// The reverse lookup maps Java container names, with or without their package, back to the
		// STL kind.
		Assert.Equal(_g2892.STLVector, StdContainers.GetConvertedStlContainerKind("java.util.ArrayList"));
		Assert.Equal(_g2892.STLUnorderedMap, StdContainers.GetConvertedStlContainerKind("HashMap"));
		Assert.Equal(_g2892.None, StdContainers.GetConvertedStlContainerKind("std::vector"));
	}

	[Fact]
	public void TemplateArgumentsAreCountedAtTheTopLevel()
	{
		// Only top-level commas count, so the nested "std::vector<int>" is one argument.
		Assert.Equal(2, TemplateArgumentsHelper.CountTemplateArguments("<std::wstring, std::vector<int>>"));
		Assert.Equal("std::wstring", TemplateArgumentsHelper.GetFirstTemplateArgument("<std::wstring, std::map<int, int>>"));
		Assert.Equal("int", TemplateArgumentsHelper.GetTemplateArgumentsContent("<int>"));
		Assert.Equal(0, TemplateArgumentsHelper.CountTemplateArguments(""));
	}
}
