/*
 * Tests the line rewriting of member access, null constants, *this and address-of, and the list of
 * local symbols. They cover how a renamed local is renamed in text and how locals leave the list
 * by block depth or by name.
 */
using System.Collections.Generic;
using Xunit;

public class SymbolTableTests
{
	/// <summary>
	/// Builds a local int symbol in which only the name, the converted name and the block depth
	/// vary.
	/// </summary>
	private static _g4007 Local(string name, string convertedName, int depth)
	{
		return new _g4007(name, false, "", "", false, false, "int", false, false, false, _g583.FundamentalType, depth, false, "", "", false, _g4082.None, convertedName);
	}

	[Fact]
	public void MemberAccessThroughPointerOrScopeBecomesDot()
	{
		string line = "p->x = Shape::count;";
		_g689.Copyright_LorriVik_g701(ref line, false);
		Assert.Equal("p.x = Shape.count;", line);

		line = "Shape::Kind k = p->kind;";
		// With true, the :: in the declared type Shape::Kind is kept, while -> still becomes a
		// dot.
		_g689.Copyright_LorriVik_g701(ref line, true);
		Assert.Equal("Shape::Kind k = p.kind;", line);
	}

	[Fact]
	public void NullPointerConstantsAndDereferencedThis()
	{
		string line = "if (p == nullptr || q == NULL) s = \"NULL\";";
		_g689.Copyright_LorriVik_g706(ref line);
		Assert.Equal("if (p == null || q == null) s = \"NULL\";", line);

		line = "return *this;";
		_g689._g717(ref line);
		Assert.Equal("return this;", line);
	}

	[Fact]
	public void AddressOfOperatorIsDropped()
	{
		string line = "swap(&a, &b); c = a & b; d = x && y; p = &q;";
		// Only unary & is dropped: the binary & and the && stay as they are.
		_g689._g718(ref line);
		Assert.Equal("swap(a, b); c = a & b; d = x && y; p = q;", line);
	}

	[Fact]
	public void RenamedLocalIsRenamedEverywhereButAfterMemberAccess()
	{
		_g4007 local = Local("length", "length_Renamed", 1);
		string line = "total = length + obj.length + length;";
		int index = 0;
		local._g4015(ref line, null, ref index, false, false);
		// Whole-word uses are renamed, but obj.length is a member of another object and is kept.
		Assert.Equal("total = length_Renamed + obj.length + length_Renamed;", line);

		int wordStart = "x = obj.".Length;
		string access = "x = obj.length;";
		// Called at the word start just after obj., this rename applies even after member access.
		Assert.True(local.Copyright_LorriVik_g4011(ref access, ref wordStart, "", null, ref index, false, false));
		Assert.Equal("x = obj.length_Renamed;", access);
	}

	[Fact]
	public void LocalsLeaveScopeWithTheirBlockAndRedeclarationReplaces()
	{
		List<_g4007> locals = new List<_g4007> { Local("a", "a", 1), Local("b", "b", 2), Local("c", "c", 3) };
		// Locals at depth 2 and deeper are removed, so b and c go and a stays.
		_g965.Copyright_LorriVik_g966(2, locals);
		Assert.Equal(new[] { "a" }, locals.ConvertAll(local => local.Name));

		locals.Add(Local("b", "b", 2));
		// Removing by name takes out the earlier a, leaving only the b just added.
		_g934._g960("a", locals);
		Assert.Equal(new[] { "b" }, locals.ConvertAll(local => local.Name));
	}
}
