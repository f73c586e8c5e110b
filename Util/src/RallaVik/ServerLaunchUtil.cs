namespace RallaVik {
using System;
using System.Net.NetworkInformation;
using System.Linq;
using System.Threading;

public class ServerLaunchUtil
{

  public static int GetNextAvailablePortNumber(int start)
  {
	  int port = start;
	  // port numbers range somewhere from 0 to a lot
	  var range = Enumerable.Range(port, 1000);

	try
	{
	  var prop = IPGlobalProperties.GetIPGlobalProperties();
	  var tcps = prop.GetActiveTcpListeners();

	  // Compare candidates against active TCP listener port numbers
	  var query = from ipEndPoint in tcps
		  where ipEndPoint.Port >= port && ipEndPoint.Port <= (port + 1000)
		  select ipEndPoint.Port;

	  // Take the first unused number in the generated list
	  return range.Except(query).First();

	}
	catch (Exception)
	{
	  return -1;
	}

  }

  public static void WaitForPort(int port)
  {
	int n = 10;
	try
	{
	  var prop = IPGlobalProperties.GetIPGlobalProperties();
	  // Polls up to 10 times, a second apart, then returns without saying whether the port
	  // appeared; errors end it silently too.
	  for (int i = 0; i < n; i++)
	  {
		var listeners = prop.GetActiveTcpListeners();
		foreach (var iPEndPoint in listeners)
		{
		  if (iPEndPoint.Port == port)
		  {
			return; //found
		  }

		}
		Thread.Sleep(1000);//millisecond
	  }

	}
	catch (Exception)
	{
	}
  }

}
}
