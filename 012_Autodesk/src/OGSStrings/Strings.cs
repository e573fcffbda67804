/*
 * Declares empty internal classes, one per string group such as blend states or fragment commands;
 * none has fields, methods or state.
 */
namespace OGSStrings
{
  internal class StockAgents
  {
  }

  internal class StockScriptFragments
  {
  }

  internal class StockScriptParameters
  {
  }

  internal class BlendStates
  {
  }

  internal class DepthStencilStates
  {
  }

  internal class RasterizerStates
  {
  }

  internal class SamplerStates
  {
  }

  internal class FragmentCommands
  {
  }

  internal class FragmentAtParams
  {
  }

  internal class FragmentRenderEnum
  {
  }

  internal class VirtualDevices
  {
  }

  internal class Environments
  {
  }

  internal class EnvironmentParams
  {
  }
}

namespace CatalystStrings
{
  /// <summary>
  /// The CatalystStrings namespace, which PlugIn.cs imports, follows the same pattern with two
  /// empty classes.
  /// </summary>
  internal class InternalScriptFragments
  {
  }

  internal class InternalScriptParameters
  {
  }
}
