global using _g54 = CPlusConversion;
