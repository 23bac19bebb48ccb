/*
 * Declares the service's enums and interfaces. Enum members take default Int32 values in
 * declaration order, so FlightPathContent.Empty travels as 0 and LocalElectrode as 1.
 */
using System;
using Sky.Rpc;
using Sky.Exceptions;

namespace TemAPTModeSwitcher.SkyService
{
  public enum ExchangeType
  {
    Load,
    Unload,
    None
  }

  public enum FlightPathContent
  {
    Empty,
    LocalElectrode
  }

  public enum FlightPathPosition
  {
    MOVING,
    INSERTED,
    RETRACTED,
    TAKEOVER,
    UNKNOWN,
    FAILURE
  }

  public interface IAptProxyControl
  {
    ArbitrationResult RequestToMove();
  }

  public interface IFlightPathControl
  {
    FlightPathPosition GetFlightPathPosition();
    ArbitrationResult RequestToMove();
    event EventHandler<FlightPathPosition> FlightPathPositionChanged;
  }
}
