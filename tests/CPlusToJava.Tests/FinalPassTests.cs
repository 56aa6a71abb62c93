/*
 * Checks the final Java clean-up passes on single lines: leftover C++ tokens and operators, member
 * function pointer calls, doc comment markers, stray semicolons, missing implementation markers,
 * the "is" type test, and how block comments are tracked across lines.
 */
using System.Collections.Generic;
using Xunit;

public class FinalPassTests
{
	[Fact]
	public void LeftoverCPlusTokensBecomeJava()
	{
		string line = "\tif (p->next == nullptr and ok)";
		// The three passes run in this order and together turn "->" into ".", nullptr into null
		// and the word "and" into "&&".
		TokenMapping.referenceAdjustments(ref line);
		TokenMapping.basicTokenRecognition(ref line);
		OperatorPass.operatorAdjustments(ref line);
		Assert.Equal("\tif (p.next == null && ok)", line);

		string call = "\t(this->*Ptr1)();";
		TokenMapping.delegateAdjustments(ref call);
		Assert.Equal("\tPtr1.invoke();", call);

		// Type arguments are boxed, so int becomes Integer, but the word bool inside the string
		// literal stays.
		string declaration = "\tHashMap<std::string, int> m; bool b; string s = \"bool\";";
		TokenMapping.basicTokenRecognition(ref declaration);
		Assert.Equal("\tHashMap<String, Integer> m; boolean b; String s = \"bool\";", declaration);
	}

	[Fact]
	public void DocCommentMarkersBecomeJavadoc()
	{
		string line = "\t//Tangible_doc_comment_start";
		TokenMapping.commentLineAdjustments(ref line);
		Assert.Equal("\t/**", line);
	}

	[Fact]
	public void SemicolonLineAfterBraceIsDropped()
	{
		string text = "class A\r\n{\r\n}\r\n;\r\nint[] y = {1};";
		// Only a line holding just ";" after a closing brace is dropped; the semicolon after the
		// array initializer stays.
		ASTMapping.RemoveExtraSemicolonAfterBrace(ref text);
		Assert.Equal("class A\r\n{\r\n}\r\nint[] y = {1};", text);
	}

	[Fact]
	public void MissingImplementationMarkerIsCutFromThePrototype()
	{
		string line = "//\tvoid f();Tangible Method Implementation Not FoundA-f";
		int next = 0;
		// Returns false, but found reports the marker. The marker and everything after it are cut,
		// leaving the commented prototype.
		Assert.False(MethodImplementations.HandleMethodImplementation(ref line, new List<string>(), ref next, out bool found));
		Assert.True(found);
		Assert.Equal("//\tvoid f();", line);
	}
}

public class FinalPassTypeTestTests
{
	[Fact]
	public void TypeTestBecomesInstanceofButNotAVariableNamedIs()
	{
		string line = "\tif (shape is Circle)";
		TypeTestPass.instanceOfAndObjectLiteralForIsAsPass(ref line);
		Assert.Equal("\tif (shape instanceof Circle)", line);

		// "is" becomes instanceof only between an operand and a type; a variable named is, or the
		// word inside a string, is left alone.
		string other = "\tx = is + 1;";
		TypeTestPass.instanceOfAndObjectLiteralForIsAsPass(ref other);
		Assert.Equal("\tx = is + 1;", other);

		string text = "\ts = \"a is b\";";
		TypeTestPass.instanceOfAndObjectLiteralForIsAsPass(ref text);
		Assert.Equal("\ts = \"a is b\";", text);
	}

	[Fact]
	public void BlockCommentLinesPassUnchanged()
	{
		string first = "/* start";
		CommentsToSectionsPass.isInCommentsOrStringLiteral(ref first, out string comments, out bool finished, out bool openBrace);
		Assert.True(finished);
		string middle = "   p->x = NULL;";
		CommentsToSectionsPass.isInCommentsOrStringLiteral(ref middle, out comments, out finished, out openBrace);
		Assert.True(finished);
		string last = "end */";
		CommentsToSectionsPass.isInCommentsOrStringLiteral(ref last, out comments, out finished, out openBrace);
		Assert.True(finished);
		string code = "p->x = NULL;";
		CommentsToSectionsPass.isInCommentsOrStringLiteral(ref code, out comments, out finished, out openBrace);
		Assert.False(finished);
	}
}
