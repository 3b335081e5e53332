using System;
using Evdania.HE_Online.DTO.Messages;
using Google.Protobuf.WellKnownTypes;
using talsanex.net;
using Xunit;

namespace Evdania.Tests.P036
{
    public class MessageRoundTripTests
    {
        private static readonly DateTime Zeit = new DateTime(2026, 5, 4, 3, 2, 1, DateTimeKind.Utc);

        [Fact]
        public void NumWettervorhersage_ToBytes_FromBytes_GibtGleicheNachricht()
        {
            var dto = new NumWettervorhersageDTO { Timestamp = Timestamp.FromDateTime(Zeit), Wettervorhersage = "ICON-D2 +3h", DataSource = "DWD" };

            IRtcProtoDocument back = dto.FromBytes(dto.ToBytes());

            Assert.Equal(dto, back);
            Assert.Equal(Zeit, back.Timestamp);
        }

        [Fact]
        public void RegenrasterVorhersage_MitRastern_ToBytes_FromBytes_GibtGleicheNachricht()
        {
            var dto = new RegenrasterVorhersageDTO { DataSource = "Radar" };
            dto.Regenraster.Add(new RegenrasterDTO { Raster = "0;1;2", DataSource = RegenrasterDTO.Types.Source.Radar, DataSourceName = "RW", Timestamp = Timestamp.FromDateTime(Zeit) });
            dto.Regenraster.Add(new RegenrasterDTO { Raster = "3;4", DataSource = RegenrasterDTO.Types.Source.Raingauge });

            var back = (RegenrasterVorhersageDTO)dto.FromBytes(dto.ToBytes());

            Assert.Equal(dto, back);
            Assert.Equal(RegenrasterDTO.Types.Source.Raingauge, back.Regenraster[1].DataSource);
        }

        [Fact]
        public void StatusMessage_ohneTimestamp_ToBytes_FromBytes_GibtGleicheNachricht()
        {
            var dto = new StatusMessageDTO { Component = "Simulation", Status = "läuft", MessageLevel = StatusMessageDTO.Types.Level.Warning };

            IRtcProtoDocument back = dto.FromBytes(dto.ToBytes());

            Assert.Equal(dto, back);
            Assert.Null(back.Timestamp);
        }
    }
}
