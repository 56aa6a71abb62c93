global using _g3758 = DeclarationConverter;
