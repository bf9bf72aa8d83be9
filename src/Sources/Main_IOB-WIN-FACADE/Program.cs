/*
 * Prints a banner, then pings the loopback address in an endless loop and prints each status about
 * once a second until the process is stopped. Each status comes from a new synchronous ping, and
 * the banner is reprinted every twentieth pass.
 */
namespace IOB_WIN_FACADE
{
    class Program
    {
        static void Main(string[] args)
        {
        	// Stampa di riga
			var strLineSep = "----------------------------";
        	System.Console.WriteLine(strLineSep);
        	System.Console.WriteLine("- IOB-WIN-FACADE");
        	System.Console.WriteLine(strLineSep);
        	System.Console.WriteLine("Implementazione segnaposto di applicazioni IOB-WIN-*, da aggiornare con WelnezaAppControlCenter");
        	System.Console.WriteLine(string.Empty);
        	System.Console.WriteLine(string.Empty);
        	
        	// Ping ciclico della macchina locale
			var intLoop = 0;
			while (true)
			{
				// The interpolation reads testPingMachine, so each pass sends a new ping that can
				// block for up to 500 ms before the one-second delay.
				System.Console.WriteLine($"Ping localhost... {testPingMachine} | ctrl-c to close");
				System.Threading.Tasks.Task.Delay(1000).Wait();
		
				intLoop++;
				// Because the counter is reset to zero below, the banner reappears after passes
				// 20, 40, and so on.
				if(intLoop >= 20)
				{
					System.Console.WriteLine(string.Empty);
					System.Console.WriteLine(strLineSep);
		        	System.Console.WriteLine("- IOB-WIN-FACADE");
		        	System.Console.WriteLine(strLineSep);
		        	System.Console.WriteLine(string.Empty);
					intLoop = 0;
				}
			}
			
        }
        protected static System.Net.NetworkInformation.IPStatus testPingMachine
		{
			get
			{
				var myResult = System.Net.NetworkInformation.IPStatus.Unknown;
				using(var p = new System.Net.NetworkInformation.Ping())
				{
					System.Net.IPAddress myAddress = System.Net.IPAddress.Loopback;
					int myTimeOutMillisec = 500;
					// "localhost" is a host name, not an IP literal, so TryParse fails and sets
					// myAddress to null, and the ternary below pings Loopback.
					System.Net.IPAddress.TryParse("localhost", out myAddress);
					try
					{
						myResult = (myAddress == null ? p.Send(System.Net.IPAddress.Loopback, myTimeOutMillisec) : p.Send(myAddress, myTimeOutMillisec)).Status;
					}
					catch
					{
						// Retries once on loopback; if this also throws, the exception leaves the
						// getter and ends Main's loop.
						myResult = p.Send(System.Net.IPAddress.Loopback, myTimeOutMillisec).Status;
					}
				}
				return myResult;
			}
		}
    }
}
