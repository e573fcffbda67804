/* Stand-in for the host's native task scheduler service module (ServiceModule.dll): its COM
   self-registration entry points. The stand-in host keeps no COM class registry, so there is no
   class to record and both report success (S_OK). */
int DllRegisterServer(void) { return 0; }
int DllUnregisterServer(void) { return 0; }
