global using _g19 = CPlusProgramConversionCSharp.CSharpConverter.Methods;
