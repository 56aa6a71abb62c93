global using ConvertedType = TypeEntry;
