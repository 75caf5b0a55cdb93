global using static Module1;
