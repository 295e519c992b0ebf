/*
 * Contract exposing the list of logic sources connected as inputs.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2
{
    public interface IBALogicConnectionConsumer
    {
        List<LogicSource> LogicInputs { get; }
    }
}
