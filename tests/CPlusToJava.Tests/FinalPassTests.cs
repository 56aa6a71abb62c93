using System.Collections.Generic;
using Xunit;

public class FinalPassTests
{
	[Fact]
	public void LeftoverCPlusTokensBecomeJava()
	{
		string line = "\tif (p->next == nullptr and ok)";
		TokenMapping.referenceAdjustments(ref line);
		TokenMapping.basicTokenRecognition(ref line);
		OperatorPass.operatorAdjustments(ref line);
		Assert.Equal("\tif (p.next == null && ok)", line);

		string call = "\t(this->*Ptr1)();";
		TokenMapping.delegateAdjustments(ref call);
		Assert.Equal("\tPtr1.invoke();", call);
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
		ASTMapping.RemoveExtraSemicolonAfterBrace(ref text);
		Assert.Equal("class A\r\n{\r\n}\r\nint[] y = {1};", text);
	}

	[Fact]
	public void MissingImplementationMarkerIsCutFromThePrototype()
	{
		string line = "//\tvoid f();Tangible Method Implementation Not FoundA-f";
		int next = 0;
		Assert.False(MethodImplementations.HandleMethodImplementation(ref line, new List<string>(), ref next, out bool found));
		Assert.True(found);
		Assert.Equal("//\tvoid f();", line);
	}
}
