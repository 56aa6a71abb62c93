global using _g3939 = CPlusToJavaConsole.ScopeTracker;
