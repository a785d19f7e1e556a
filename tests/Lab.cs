// The tests' start: the lab's API stand-in on a loopback port, reached through the proxy setting, and a new
// world for each test (the engine stand-in is static, so the tests run one at a time).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Lab
{
    static readonly int port = FreePort();
    /// <summary>
    /// Static initialisers run in textual order, so the port is picked before the server starts on
    /// it, once for the whole run.
    /// </summary>
    static readonly object server = LabServer.Start(port);
    public static Proxy proxy;

    static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is released at once.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }

    // A new start of the app; offline points the proxy at a port where nothing listens.
    public static void Fresh(bool serverReachable = true)
    {
        Engine.Reset();
        Scenes.Setup();
        // Handlers that keep the default proxy use HttpClient.DefaultProxy, so https requests
        // tunnel through this loopback address.
        HttpClient.DefaultProxy = proxy = new Proxy { Address = new Uri($"http://127.0.0.1:{(serverReachable ? port : FreePort())}") };
        // The Networking stub then trusts only the certificates in this file.
        Environment.SetEnvironmentVariable("SSL_CERT_FILE", LabServer.CertificateFile);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // App statics outlive a scene, so they are set back here for each fresh start.
        LoadButtons.langButtonisPressed = 0;
        LoadButtons.bPressedName = "EN";
        Data4SecondScene.selected_datatype_id = 0;
        VBInteractions.isPressed = false;
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}

// The proxy setting, noting each address the app asks for.
public class Proxy : IWebProxy
{
    public Uri Address;
    public readonly List<Uri> Asked = new List<Uri>();
    public ICredentials Credentials { get; set; }

    public Uri GetProxy(Uri destination)
    {
        // GetProxy can run on handler threads while a test reads the list.
        lock (Asked) Asked.Add(destination);
        return Address;
    }

    public bool IsBypassed(Uri host) => false;
}
