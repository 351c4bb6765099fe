namespace PelroNia.Stubs { internal class Placeholder { } }
