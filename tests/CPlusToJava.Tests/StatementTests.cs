using Xunit;

public class StatementTests
{
	[Fact]
	public void DeclspecPropertyUsesBecomeGetAndSetCalls()
	{
		string line = "\tthis->Size = size_ + 1;";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		Assert.Equal("\tthis.setSize(size_ + 1);", line);

		line = "\tint n = this.Size * 2;";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		Assert.Equal("\tint n = this.getSize() * 2;", line);

		line = "\tthis->the_prop += 3;";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "the_prop", "get", "set");
		Assert.Equal("\tthis.setthe_prop(this.getthe_prop() + 3);", line);

		line = "\tif (this->Sizes == 1)";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		Assert.Equal("\tif (this->Sizes == 1)", line);
	}

	[Fact]
	public void MemberUsedWithoutCallBecomesAccessorCall()
	{
		string line = "x.count++;";
		_g2608._g2615(ref line, "count", "getCount", "setCount", 2);
		Assert.Equal("x.setCount(x.getCount() + 1);", line);

		line = "if (count == 2) f(count, 1);";
		_g2608._g2615(ref line, "count", "getCount", "setCount", 4);
		Assert.Equal("if (getCount() == 2) f(count, 1);", line);
	}

	[Fact]
	public void StreamReadCallsAreRenamedOnlyWithMatchingArgumentCount()
	{
		string line = "c = cin.get(); cin.get(ch); d = std::cin.get();";
		_g2608._g2619(ref line, "cin.get", "System.in.read", 0);
		Assert.Equal("c = System.in.read(); cin.get(ch); d = std::cin.get();", line);

		_g2608._g2619(ref line, "std::cin.get", "System.in.read", 0);
		Assert.Equal("c = System.in.read(); cin.get(ch); d = System.in.read();", line);

		line = "s = \"cin.get()\";";
		_g2608._g2619(ref line, "cin.get", "System.in.read", 0);
		Assert.Equal("s = \"cin.get()\";", line);
	}
}
