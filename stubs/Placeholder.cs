namespace Stubs { internal class Placeholder { } }
