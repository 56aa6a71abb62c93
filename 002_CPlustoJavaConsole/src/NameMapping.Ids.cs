global using GeneratedMethod = NameMapping;
