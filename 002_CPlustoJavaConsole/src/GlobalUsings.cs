global using _g264 = CollectionCopyExtensions;
