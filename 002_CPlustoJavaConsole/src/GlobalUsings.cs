global using _g264 = CollectionCopyExtensions;
global using _g278 = UserSettings;
