global using _g3773 = CPlustoJavaConsole.GlobalDeclarations;
