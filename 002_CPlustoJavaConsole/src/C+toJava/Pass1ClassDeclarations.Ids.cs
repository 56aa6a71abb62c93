global using _g47 = Pass1ClassDeclarations;
