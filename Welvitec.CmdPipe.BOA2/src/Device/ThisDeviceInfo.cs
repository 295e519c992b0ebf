using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.RedundancyManagerInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    // Do not edit the code below this point
    public sealed class ThisDeviceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Constructors
        public ThisDeviceInfo()
            : base()
        {
            this.serialNumber = string.Empty;
            this.fWMajorRev = 0;
            this.fWMinorRev = 0;
            this.fWDotRev = 0;
            this.fWBuildRev = 0;
            this.deviceGenus = Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory.INVALID_DEVICECATEGORY;
            this.deviceSpecies = Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType.INVALID_AUDIOSERVERTYPE;
            this.deviceDescription = string.Empty;
            this.deviceRole = Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole.INVALID_WIREDEVICEROLE;
            this.isProtected = false;
            this.rootFileSystemMajorRev = 0;
            this.rootFileSystemMinorRev = 0;
            this.rootFileSystemDotRev = 0;
            this.rootFileSystemBuildRev = 0;
            this.disableAvb = false;
            this.deviceState = Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState.INVALID_WIREDEVICESTATE;
            this.partnerHostID = 0;
            this.videoServerType = Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType.INVALID_VIDEOSERVERTYPE;
            this.locateMode = false;
            this.recoveryFileSystemMajorRev = 0;
            this.recoveryFileSystemMinorRev = 0;
            this.recoveryFileSystemDotRev = 0;
            this.recoveryFileSystemBuildRev = 0;
            this.buildIdentifier = string.Empty;
            this.locateLevel = 0.0F;
            this.infrastructureType = Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType.INVALID_INFRASTRUCTURETYPE;
            this.productRevision = string.Empty;
            this.minFWMajorRev = 0;
            this.minFWMinorRev = 0;
            this.minFWDotRev = 0;
            this.minFWBuildRev = 0;
            this.isSleeping = false;
            this.deviceModelName = string.Empty;
        }
        #endregion

        #region Property Accessors
        string serialNumber;
        public string SerialNumber
        {
            get { return this.serialNumber; }
            set
            {
                this.serialNumber = value;
            }
        }
        uint fWMajorRev;
        public UInt32 FWMajorRev
        {
            get { return this.fWMajorRev; }
            set
            {
                this.fWMajorRev = value;
            }
        }
        uint fWMinorRev;
        public UInt32 FWMinorRev
        {
            get { return this.fWMinorRev; }
            set
            {
                this.fWMinorRev = value;
            }
        }
        uint fWDotRev;
        public UInt32 FWDotRev
        {
            get { return this.fWDotRev; }
            set
            {
                this.fWDotRev = value;
            }
        }
        uint fWBuildRev;
        public UInt32 FWBuildRev
        {
            get { return this.fWBuildRev; }
            set
            {
                this.fWBuildRev = value;
            }
        }
        Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory deviceGenus;
        public Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory DeviceGenus
        {
            get { return this.deviceGenus; }
            set
            {
                this.deviceGenus = value;
            }
        }
        Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType deviceSpecies;
        public Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType DeviceSpecies
        {
            get { return this.deviceSpecies; }
            set
            {
                this.deviceSpecies = value;
            }
        }
        string deviceDescription;
        public string DeviceDescription
        {
            get { return this.deviceDescription; }
            set
            {
                this.deviceDescription = value;
            }
        }
        Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole deviceRole;
        public Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole DeviceRole
        {
            get { return this.deviceRole; }
            set
            {
                this.deviceRole = value;
            }
        }
        bool isProtected;
        public bool IsProtected
        {
            get { return this.isProtected; }
            set
            {
                this.isProtected = value;
            }
        }
        uint rootFileSystemMajorRev;
        public UInt32 RootFileSystemMajorRev
        {
            get { return this.rootFileSystemMajorRev; }
            set
            {
                this.rootFileSystemMajorRev = value;
            }
        }
        uint rootFileSystemMinorRev;
        public UInt32 RootFileSystemMinorRev
        {
            get { return this.rootFileSystemMinorRev; }
            set
            {
                this.rootFileSystemMinorRev = value;
            }
        }
        uint rootFileSystemDotRev;
        public UInt32 RootFileSystemDotRev
        {
            get { return this.rootFileSystemDotRev; }
            set
            {
                this.rootFileSystemDotRev = value;
            }
        }
        uint rootFileSystemBuildRev;
        public UInt32 RootFileSystemBuildRev
        {
            get { return this.rootFileSystemBuildRev; }
            set
            {
                this.rootFileSystemBuildRev = value;
            }
        }
        bool disableAvb;
        public bool DisableAvb
        {
            get { return this.disableAvb; }
            set
            {
                this.disableAvb = value;
            }
        }
        Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState deviceState;
        public Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState DeviceState
        {
            get { return this.deviceState; }
            set
            {
                this.deviceState = value;
            }
        }
        ushort partnerHostID;
        public UInt16 PartnerHostID
        {
            get { return this.partnerHostID; }
            set
            {
                this.partnerHostID = value;
            }
        }
        Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType videoServerType;
        public Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType VideoServerType
        {
            get { return this.videoServerType; }
            set
            {
                this.videoServerType = value;
            }
        }
        bool locateMode;
        public bool LocateMode
        {
            get { return this.locateMode; }
            set
            {
                this.locateMode = value;
            }
        }
        uint recoveryFileSystemMajorRev;
        public UInt32 RecoveryFileSystemMajorRev
        {
            get { return this.recoveryFileSystemMajorRev; }
            set
            {
                this.recoveryFileSystemMajorRev = value;
            }
        }
        uint recoveryFileSystemMinorRev;
        public UInt32 RecoveryFileSystemMinorRev
        {
            get { return this.recoveryFileSystemMinorRev; }
            set
            {
                this.recoveryFileSystemMinorRev = value;
            }
        }
        uint recoveryFileSystemDotRev;
        public UInt32 RecoveryFileSystemDotRev
        {
            get { return this.recoveryFileSystemDotRev; }
            set
            {
                this.recoveryFileSystemDotRev = value;
            }
        }
        uint recoveryFileSystemBuildRev;
        public UInt32 RecoveryFileSystemBuildRev
        {
            get { return this.recoveryFileSystemBuildRev; }
            set
            {
                this.recoveryFileSystemBuildRev = value;
            }
        }
        string buildIdentifier;
        public string BuildIdentifier
        {
            get { return this.buildIdentifier; }
            set
            {
                this.buildIdentifier = value;
            }
        }
        float locateLevel;
        public float LocateLevel
        {
            get { return this.locateLevel; }
            set
            {
                this.locateLevel = value;
            }
        }
        Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType infrastructureType;
        public Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType InfrastructureType
        {
            get { return this.infrastructureType; }
            set
            {
                this.infrastructureType = value;
            }
        }
        string productRevision;
        public string ProductRevision
        {
            get { return this.productRevision; }
            set
            {
                this.productRevision = value;
            }
        }
        uint minFWMajorRev;
        public UInt32 MinFWMajorRev
        {
            get { return this.minFWMajorRev; }
            set
            {
                this.minFWMajorRev = value;
            }
        }
        uint minFWMinorRev;
        public UInt32 MinFWMinorRev
        {
            get { return this.minFWMinorRev; }
            set
            {
                this.minFWMinorRev = value;
            }
        }
        uint minFWDotRev;
        public UInt32 MinFWDotRev
        {
            get { return this.minFWDotRev; }
            set
            {
                this.minFWDotRev = value;
            }
        }
        uint minFWBuildRev;
        public UInt32 MinFWBuildRev
        {
            get { return this.minFWBuildRev; }
            set
            {
                this.minFWBuildRev = value;
            }
        }
        bool isSleeping;
        public bool IsSleeping
        {
            get { return this.isSleeping; }
            set
            {
                this.isSleeping = value;
            }
        }
        string deviceModelName;
        public string DeviceModelName
        {
            get { return this.deviceModelName; }
            set
            {
                this.deviceModelName = value;
            }
        }
        #endregion
        #region IBAObjectClass Members
        public Int32 WireByteSize
        {
            get
            {
                return 114
                     + (Encoding.UTF8.GetBytes(serialNumber).Length + sizeof(Int32) + 1)
                     + (Encoding.UTF8.GetBytes(deviceDescription).Length + sizeof(Int32) + 1)
                     + (Encoding.UTF8.GetBytes(buildIdentifier).Length + sizeof(Int32) + 1)
                     + (Encoding.UTF8.GetBytes(productRevision).Length + sizeof(Int32) + 1)
                     + (Encoding.UTF8.GetBytes(deviceModelName).Length + sizeof(Int32) + 1)
                ;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        public Type ValueType()
        {
            return typeof(ThisDeviceInfo);
        }
        public object AsValue()
        {
            return this;
        }
        #endregion
        #region  IBAWireStructMarshalable
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;

            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {

            int fIndex = __index;
            Int32 structSize = 0;
            bool success = fIndex + 4<= __indexLimit;
            if (success)
            {
                structSize = (Int32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                fIndex += 4;

                // Since the limit we read off the wire is the size of the struct,
                // that size must be sensible compared to our actual size.
                if (!(structSize > 4 && __index + structSize <= __indexLimit))
                {
                    success = false;
                }
                // We no longer need to honor the incoming buffer limit - we have to
                // use the length from the wire.
                __indexLimit = __index + structSize;

            }

            if (success)
            {
                success = !(fIndex + 4 > __indexLimit);
                if (!success)
                {
                    success = (fIndex == __indexLimit);
                }
                else
                {
                    UInt32 serialNumberArraySize = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                    fIndex += 4;

                    // Now that we have ascertained our space requirements for the array contents, check.
                    if (!((long)fIndex + serialNumberArraySize <= __indexLimit))
                    {
                        success = false;
                    }
                    else
                    {
                        // The last entry is zero and doesn't belong to the array.
                        if (serialNumberArraySize > 1)
                        {
                            serialNumber = Encoding.UTF8.GetString(__wireBytes, fIndex, (int)serialNumberArraySize-1);
                        }
                        else
                        {
                            serialNumber = string.Empty;
                        }
                        fIndex += (int)serialNumberArraySize;
                        success = !(fIndex + 4 > __indexLimit);
                        if (!success)
                        {
                            success = (fIndex == __indexLimit);
                        }
                        else
                        {
                            fWMajorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                            fIndex += 4;
                            success = !(fIndex + 4 > __indexLimit);
                            if (!success)
                            {
                                success = (fIndex == __indexLimit);
                            }
                            else
                            {
                                fWMinorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                fIndex += 4;
                                success = !(fIndex + 4 > __indexLimit);
                                if (!success)
                                {
                                    success = (fIndex == __indexLimit);
                                }
                                else
                                {
                                    fWDotRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                    fIndex += 4;
                                    success = !(fIndex + 4 > __indexLimit);
                                    if (!success)
                                    {
                                        success = (fIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        fWBuildRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                        fIndex += 4;
                                        success = !(fIndex + 4 > __indexLimit);
                                        if (!success)
                                        {
                                            success = (fIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            deviceGenus = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                            fIndex += 4;
                                            success = !(fIndex + 4 > __indexLimit);
                                            if (!success)
                                            {
                                                success = (fIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                deviceSpecies = (Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                fIndex += 4;
                                                success = !(fIndex + 4 > __indexLimit);
                                                if (!success)
                                                {
                                                    success = (fIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    UInt32 deviceDescriptionArraySize = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                    fIndex += 4;

                                                    // Now that we have ascertained our space requirements for the array contents, check.
                                                    if (!((long)fIndex + deviceDescriptionArraySize <= __indexLimit))
                                                    {
                                                        success = false;
                                                    }
                                                    else
                                                    {
                                                        // The last entry is zero and doesn't belong to the array.
                                                        if (deviceDescriptionArraySize > 1)
                                                        {
                                                            deviceDescription = Encoding.UTF8.GetString(__wireBytes, fIndex, (int)deviceDescriptionArraySize-1);
                                                        }
                                                        else
                                                        {
                                                            deviceDescription = string.Empty;
                                                        }
                                                        fIndex += (int)deviceDescriptionArraySize;
                                                        success = !(fIndex + 4 > __indexLimit);
                                                        if (!success)
                                                        {
                                                            success = (fIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            deviceRole = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                            fIndex += 4;
                                                            success = !(fIndex + 4 > __indexLimit);
                                                            if (!success)
                                                            {
                                                                success = (fIndex == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                isProtected = (__wireBytes[fIndex] != 0 || __wireBytes[fIndex + 1] != 0 || __wireBytes[fIndex + 2] != 0 || __wireBytes[fIndex + 3] != 0);
                                                                fIndex += 4;
                                                                success = !(fIndex + 4 > __indexLimit);
                                                                if (!success)
                                                                {
                                                                    success = (fIndex == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    rootFileSystemMajorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                    fIndex += 4;
                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                    if (!success)
                                                                    {
                                                                        success = (fIndex == __indexLimit);
                                                                    }
                                                                    else
                                                                    {
                                                                        rootFileSystemMinorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                        fIndex += 4;
                                                                        success = !(fIndex + 4 > __indexLimit);
                                                                        if (!success)
                                                                        {
                                                                            success = (fIndex == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            rootFileSystemDotRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                            fIndex += 4;
                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                            if (!success)
                                                                            {
                                                                                success = (fIndex == __indexLimit);
                                                                            }
                                                                            else
                                                                            {
                                                                                rootFileSystemBuildRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                fIndex += 4;
                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                if (!success)
                                                                                {
                                                                                    success = (fIndex == __indexLimit);
                                                                                }
                                                                                else
                                                                                {
                                                                                    disableAvb = (__wireBytes[fIndex] != 0 || __wireBytes[fIndex + 1] != 0 || __wireBytes[fIndex + 2] != 0 || __wireBytes[fIndex + 3] != 0);
                                                                                    fIndex += 4;
                                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                                    if (!success)
                                                                                    {
                                                                                        success = (fIndex == __indexLimit);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        deviceState = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                        fIndex += 4;
                                                                                        success = !(fIndex + 2 > __indexLimit);
                                                                                        if (!success)
                                                                                        {
                                                                                            success = (fIndex == __indexLimit);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            partnerHostID = (UInt16)(__wireBytes[fIndex] << 8 | __wireBytes[fIndex + 1]);
                                                                                            fIndex += 2;
                                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                                            if (!success)
                                                                                            {
                                                                                                success = (fIndex == __indexLimit);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                videoServerType = (Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                fIndex += 4;
                                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                                if (!success)
                                                                                                {
                                                                                                    success = (fIndex == __indexLimit);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    locateMode = (__wireBytes[fIndex] != 0 || __wireBytes[fIndex + 1] != 0 || __wireBytes[fIndex + 2] != 0 || __wireBytes[fIndex + 3] != 0);
                                                                                                    fIndex += 4;
                                                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                                                    if (!success)
                                                                                                    {
                                                                                                        success = (fIndex == __indexLimit);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        recoveryFileSystemMajorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                        fIndex += 4;
                                                                                                        success = !(fIndex + 4 > __indexLimit);
                                                                                                        if (!success)
                                                                                                        {
                                                                                                            success = (fIndex == __indexLimit);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            recoveryFileSystemMinorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                            fIndex += 4;
                                                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                                                            if (!success)
                                                                                                            {
                                                                                                                success = (fIndex == __indexLimit);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                recoveryFileSystemDotRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                fIndex += 4;
                                                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                                                if (!success)
                                                                                                                {
                                                                                                                    success = (fIndex == __indexLimit);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    recoveryFileSystemBuildRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                    fIndex += 4;
                                                                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                                                                    if (!success)
                                                                                                                    {
                                                                                                                        success = (fIndex == __indexLimit);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        UInt32 buildIdentifierArraySize = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                        fIndex += 4;

                                                                                                                        // Now that we have ascertained our space requirements for the array contents, check.
                                                                                                                        if (!((long)fIndex + buildIdentifierArraySize <= __indexLimit))
                                                                                                                        {
                                                                                                                            success = false;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // The last entry is zero and doesn't belong to the array.
                                                                                                                            if (buildIdentifierArraySize > 1)
                                                                                                                            {
                                                                                                                                buildIdentifier = Encoding.UTF8.GetString(__wireBytes, fIndex, (int)buildIdentifierArraySize-1);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                buildIdentifier = string.Empty;
                                                                                                                            }
                                                                                                                            fIndex += (int)buildIdentifierArraySize;
                                                                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                                                                            if (!success)
                                                                                                                            {
                                                                                                                                success = (fIndex == __indexLimit);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                Byte[] littleEndianBytes = new Byte[] { __wireBytes[fIndex + 3], __wireBytes[fIndex + 2], __wireBytes[fIndex + 1], __wireBytes[fIndex + 0] };
                                                                                                                                locateLevel = BitConverter.ToSingle(littleEndianBytes, 0);
                                                                                                                                fIndex += 4;
                                                                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                                                                if (!success)
                                                                                                                                {
                                                                                                                                    success = (fIndex == __indexLimit);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    infrastructureType = (Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                    fIndex += 4;
                                                                                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                                                                                    if (!success)
                                                                                                                                    {
                                                                                                                                        success = (fIndex == __indexLimit);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        UInt32 productRevisionArraySize = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                        fIndex += 4;

                                                                                                                                        // Now that we have ascertained our space requirements for the array contents, check.
                                                                                                                                        if (!((long)fIndex + productRevisionArraySize <= __indexLimit))
                                                                                                                                        {
                                                                                                                                            success = false;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // The last entry is zero and doesn't belong to the array.
                                                                                                                                            if (productRevisionArraySize > 1)
                                                                                                                                            {
                                                                                                                                                productRevision = Encoding.UTF8.GetString(__wireBytes, fIndex, (int)productRevisionArraySize-1);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                productRevision = string.Empty;
                                                                                                                                            }
                                                                                                                                            fIndex += (int)productRevisionArraySize;
                                                                                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                                                                                            if (!success)
                                                                                                                                            {
                                                                                                                                                success = (fIndex == __indexLimit);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                minFWMajorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                                fIndex += 4;
                                                                                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                                                                                if (!success)
                                                                                                                                                {
                                                                                                                                                    success = (fIndex == __indexLimit);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    minFWMinorRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                                    fIndex += 4;
                                                                                                                                                    success = !(fIndex + 4 > __indexLimit);
                                                                                                                                                    if (!success)
                                                                                                                                                    {
                                                                                                                                                        success = (fIndex == __indexLimit);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        minFWDotRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                                        fIndex += 4;
                                                                                                                                                        success = !(fIndex + 4 > __indexLimit);
                                                                                                                                                        if (!success)
                                                                                                                                                        {
                                                                                                                                                            success = (fIndex == __indexLimit);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            minFWBuildRev = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                                            fIndex += 4;
                                                                                                                                                            success = !(fIndex + 4 > __indexLimit);
                                                                                                                                                            if (!success)
                                                                                                                                                            {
                                                                                                                                                                success = (fIndex == __indexLimit);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                isSleeping = (__wireBytes[fIndex] != 0 || __wireBytes[fIndex + 1] != 0 || __wireBytes[fIndex + 2] != 0 || __wireBytes[fIndex + 3] != 0);
                                                                                                                                                                fIndex += 4;
                                                                                                                                                                success = !(fIndex + 4 > __indexLimit);
                                                                                                                                                                if (!success)
                                                                                                                                                                {
                                                                                                                                                                    success = (fIndex == __indexLimit);
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    UInt32 deviceModelNameArraySize = (UInt32)(__wireBytes[fIndex] << 24 | __wireBytes[fIndex + 1] << 16 | __wireBytes[fIndex + 2] << 8 | __wireBytes[fIndex + 3]);
                                                                                                                                                                    fIndex += 4;

                                                                                                                                                                    // Now that we have ascertained our space requirements for the array contents, check.
                                                                                                                                                                    if (!((long)fIndex + deviceModelNameArraySize <= __indexLimit))
                                                                                                                                                                    {
                                                                                                                                                                        success = false;
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        // The last entry is zero and doesn't belong to the array.
                                                                                                                                                                        if (deviceModelNameArraySize > 1)
                                                                                                                                                                        {
                                                                                                                                                                            deviceModelName = Encoding.UTF8.GetString(__wireBytes, fIndex, (int)deviceModelNameArraySize-1);
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            deviceModelName = string.Empty;
                                                                                                                                                                        }
                                                                                                                                                                        fIndex += (int)deviceModelNameArraySize;
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (success)
            {
                __index = __index + structSize;
            }

            return success;
        }

        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;

            byte[] __destination = new byte[structSize];

            int index = 0;

            PackWireBytes(__destination, ref index, structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // firstly the size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // control the count for lack of a size on the target machine.
            Byte[] serialNumberByteArray = Encoding.UTF8.GetBytes(serialNumber);
            UInt32 serialNumberByteCount = (UInt32)(serialNumberByteArray.Length) + (1);
            __destination[__index] = (byte)(serialNumberByteCount >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(serialNumberByteCount >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(serialNumberByteCount >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(serialNumberByteCount);
        __index = __index + 1;

            // the bytes as transmitted
            serialNumberByteArray.CopyTo(__destination, __index);
            __index = __index + serialNumberByteArray.Length;
            // Write a null zero terminator for the string
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMajorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMajorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMajorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMajorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMinorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMinorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMinorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(fWMinorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(fWDotRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(fWDotRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(fWDotRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(fWDotRev);
        __index = __index + 1;
            __destination[__index] = (byte)(fWBuildRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(fWBuildRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(fWBuildRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(fWBuildRev);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceGenus) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceGenus) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceGenus) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceGenus));
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceSpecies) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceSpecies) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceSpecies) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceSpecies));
        __index = __index + 1;
            // control the count for lack of a size on the target machine.
            Byte[] deviceDescriptionByteArray = Encoding.UTF8.GetBytes(deviceDescription);
            UInt32 deviceDescriptionByteCount = (UInt32)(deviceDescriptionByteArray.Length) + (1);
            __destination[__index] = (byte)(deviceDescriptionByteCount >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceDescriptionByteCount >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceDescriptionByteCount >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceDescriptionByteCount);
        __index = __index + 1;

            // the bytes as transmitted
            deviceDescriptionByteArray.CopyTo(__destination, __index);
            __index = __index + deviceDescriptionByteArray.Length;
            // Write a null zero terminator for the string
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceRole) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceRole) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceRole) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceRole));
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(isProtected ? 1 : 0);
            __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMajorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMajorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMajorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMajorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMinorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMinorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMinorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemMinorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemDotRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemDotRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemDotRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemDotRev);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemBuildRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemBuildRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemBuildRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(rootFileSystemBuildRev);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(disableAvb ? 1 : 0);
            __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceState) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceState) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceState) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(deviceState));
        __index = __index + 1;
            __destination[__index] = (byte)(partnerHostID >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(partnerHostID);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(videoServerType) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(videoServerType) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(videoServerType) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(videoServerType));
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(locateMode ? 1 : 0);
            __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMajorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMajorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMajorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMajorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMinorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMinorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMinorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemMinorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemDotRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemDotRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemDotRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemDotRev);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemBuildRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemBuildRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemBuildRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(recoveryFileSystemBuildRev);
        __index = __index + 1;
            // control the count for lack of a size on the target machine.
            Byte[] buildIdentifierByteArray = Encoding.UTF8.GetBytes(buildIdentifier);
            UInt32 buildIdentifierByteCount = (UInt32)(buildIdentifierByteArray.Length) + (1);
            __destination[__index] = (byte)(buildIdentifierByteCount >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(buildIdentifierByteCount >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(buildIdentifierByteCount >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(buildIdentifierByteCount);
        __index = __index + 1;

            // the bytes as transmitted
            buildIdentifierByteArray.CopyTo(__destination, __index);
            __index = __index + buildIdentifierByteArray.Length;
            // Write a null zero terminator for the string
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            Byte[] locateLevelByteArray = BitConverter.GetBytes(locateLevel);
            __destination[__index] = locateLevelByteArray[3];
        __index = __index + 1;
            __destination[__index] = locateLevelByteArray[2];
        __index = __index + 1;
            __destination[__index] = locateLevelByteArray[1];
        __index = __index + 1;
            __destination[__index] = locateLevelByteArray[0];
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(infrastructureType) >>> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(infrastructureType) >>> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(infrastructureType) >>> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(Convert.ToInt32(infrastructureType));
        __index = __index + 1;
            // control the count for lack of a size on the target machine.
            Byte[] productRevisionByteArray = Encoding.UTF8.GetBytes(productRevision);
            UInt32 productRevisionByteCount = (UInt32)(productRevisionByteArray.Length) + (1);
            __destination[__index] = (byte)(productRevisionByteCount >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(productRevisionByteCount >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(productRevisionByteCount >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(productRevisionByteCount);
        __index = __index + 1;

            // the bytes as transmitted
            productRevisionByteArray.CopyTo(__destination, __index);
            __index = __index + productRevisionByteArray.Length;
            // Write a null zero terminator for the string
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMajorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMajorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMajorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMajorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMinorRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMinorRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMinorRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWMinorRev);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWDotRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWDotRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWDotRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWDotRev);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWBuildRev >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWBuildRev >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWBuildRev >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(minFWBuildRev);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(0);
        __index = __index + 1;
            __destination[__index] = (byte)(isSleeping ? 1 : 0);
            __index = __index + 1;
            // control the count for lack of a size on the target machine.
            Byte[] deviceModelNameByteArray = Encoding.UTF8.GetBytes(deviceModelName);
            UInt32 deviceModelNameByteCount = (UInt32)(deviceModelNameByteArray.Length) + (1);
            __destination[__index] = (byte)(deviceModelNameByteCount >> 24);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceModelNameByteCount >> 16);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceModelNameByteCount >> 8);
        __index = __index + 1;
            __destination[__index] = (byte)(deviceModelNameByteCount);
        __index = __index + 1;

            // the bytes as transmitted
            deviceModelNameByteArray.CopyTo(__destination, __index);
            __index = __index + deviceModelNameByteArray.Length;
            // Write a null zero terminator for the string
            __destination[__index] = (byte)(0);
        __index = __index + 1;
        }

        #endregion

        #region JSON Conversion Methods
#pragma warning disable IDE1006 // Naming Styles
        //IBAJsonClass
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"serialNumber", serialNumber},
                {"fWMajorRev", fWMajorRev},
                {"fWMinorRev", fWMinorRev},
                {"fWDotRev", fWDotRev},
                {"fWBuildRev", fWBuildRev},
                {"deviceGenus", deviceGenus.ToString()},
                {"deviceSpecies", deviceSpecies.ToString()},
                {"deviceDescription", deviceDescription},
                {"deviceRole", deviceRole.ToString()},
                {"isProtected", isProtected},
                {"rootFileSystemMajorRev", rootFileSystemMajorRev},
                {"rootFileSystemMinorRev", rootFileSystemMinorRev},
                {"rootFileSystemDotRev", rootFileSystemDotRev},
                {"rootFileSystemBuildRev", rootFileSystemBuildRev},
                {"disableAvb", disableAvb},
                {"deviceState", deviceState.ToString()},
                {"partnerHostID", partnerHostID},
                {"videoServerType", videoServerType.ToString()},
                {"locateMode", locateMode},
                {"recoveryFileSystemMajorRev", recoveryFileSystemMajorRev},
                {"recoveryFileSystemMinorRev", recoveryFileSystemMinorRev},
                {"recoveryFileSystemDotRev", recoveryFileSystemDotRev},
                {"recoveryFileSystemBuildRev", recoveryFileSystemBuildRev},
                {"buildIdentifier", buildIdentifier},
                {"locateLevel", locateLevel},
                {"infrastructureType", infrastructureType.ToString()},
                {"productRevision", productRevision},
                {"minFWMajorRev", minFWMajorRev},
                {"minFWMinorRev", minFWMinorRev},
                {"minFWDotRev", minFWDotRev},
                {"minFWBuildRev", minFWBuildRev},
                {"isSleeping", isSleeping},
                {"deviceModelName", deviceModelName},
        };
        }
        public void FromJson(JsonNode jvalue)
        {
            serialNumber = (string)jvalue["serialNumber"];
            fWMajorRev = (UInt32)jvalue["fWMajorRev"];
            fWMinorRev = (UInt32)jvalue["fWMinorRev"];
            fWDotRev = (UInt32)jvalue["fWDotRev"];
            fWBuildRev = (UInt32)jvalue["fWBuildRev"];
            deviceGenus = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory), jvalue["deviceGenus"].ToString());
            deviceSpecies = (Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.AudioServerType), jvalue["deviceSpecies"].ToString());
            deviceDescription = (string)jvalue["deviceDescription"];
            deviceRole = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceRole), jvalue["deviceRole"].ToString());
            isProtected = (bool)jvalue["isProtected"];
            rootFileSystemMajorRev = (UInt32)jvalue["rootFileSystemMajorRev"];
            rootFileSystemMinorRev = (UInt32)jvalue["rootFileSystemMinorRev"];
            rootFileSystemDotRev = (UInt32)jvalue["rootFileSystemDotRev"];
            rootFileSystemBuildRev = (UInt32)jvalue["rootFileSystemBuildRev"];
            disableAvb = (bool)jvalue["disableAvb"];
            deviceState = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState), jvalue["deviceState"].ToString());
            partnerHostID = (UInt16)jvalue["partnerHostID"];
            videoServerType = (Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.VideoServerType), jvalue["videoServerType"].ToString());
            locateMode = (bool)jvalue["locateMode"];
            recoveryFileSystemMajorRev = (UInt32)jvalue["recoveryFileSystemMajorRev"];
            recoveryFileSystemMinorRev = (UInt32)jvalue["recoveryFileSystemMinorRev"];
            recoveryFileSystemDotRev = (UInt32)jvalue["recoveryFileSystemDotRev"];
            recoveryFileSystemBuildRev = (UInt32)jvalue["recoveryFileSystemBuildRev"];
            buildIdentifier = (string)jvalue["buildIdentifier"];
            locateLevel = (float)jvalue["locateLevel"];
            infrastructureType = (Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.InfrastructureType), jvalue["infrastructureType"].ToString());
            productRevision = (string)jvalue["productRevision"];
            minFWMajorRev = (UInt32)jvalue["minFWMajorRev"];
            minFWMinorRev = (UInt32)jvalue["minFWMinorRev"];
            minFWDotRev = (UInt32)jvalue["minFWDotRev"];
            minFWBuildRev = (UInt32)jvalue["minFWBuildRev"];
            isSleeping = (bool)jvalue["isSleeping"];
            deviceModelName = (string)jvalue["deviceModelName"];
        }
#pragma warning restore IDE1006 // Naming Styles
        #endregion
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }
            ThisDeviceInfo other = (ThisDeviceInfo)__otherObj;

            if (serialNumber != other.serialNumber) { return false; }
            if (!fWMajorRev.Equals(other.fWMajorRev)) { return false; }
            if (!fWMinorRev.Equals(other.fWMinorRev)) { return false; }
            if (!fWDotRev.Equals(other.fWDotRev)) { return false; }
            if (!fWBuildRev.Equals(other.fWBuildRev)) { return false; }
            if (!deviceGenus.Equals(other.deviceGenus)) { return false; }
            if (!deviceSpecies.Equals(other.deviceSpecies)) { return false; }
            if (deviceDescription != other.deviceDescription) { return false; }
            if (!deviceRole.Equals(other.deviceRole)) { return false; }
            if (!isProtected.Equals(other.isProtected)) { return false; }
            if (!rootFileSystemMajorRev.Equals(other.rootFileSystemMajorRev)) { return false; }
            if (!rootFileSystemMinorRev.Equals(other.rootFileSystemMinorRev)) { return false; }
            if (!rootFileSystemDotRev.Equals(other.rootFileSystemDotRev)) { return false; }
            if (!rootFileSystemBuildRev.Equals(other.rootFileSystemBuildRev)) { return false; }
            if (!disableAvb.Equals(other.disableAvb)) { return false; }
            if (!deviceState.Equals(other.deviceState)) { return false; }
            if (!partnerHostID.Equals(other.partnerHostID)) { return false; }
            if (!videoServerType.Equals(other.videoServerType)) { return false; }
            if (!locateMode.Equals(other.locateMode)) { return false; }
            if (!recoveryFileSystemMajorRev.Equals(other.recoveryFileSystemMajorRev)) { return false; }
            if (!recoveryFileSystemMinorRev.Equals(other.recoveryFileSystemMinorRev)) { return false; }
            if (!recoveryFileSystemDotRev.Equals(other.recoveryFileSystemDotRev)) { return false; }
            if (!recoveryFileSystemBuildRev.Equals(other.recoveryFileSystemBuildRev)) { return false; }
            if (buildIdentifier != other.buildIdentifier) { return false; }
            if (locateLevel != other.locateLevel) { return false; }
            if (!infrastructureType.Equals(other.infrastructureType)) { return false; }
            if (productRevision != other.productRevision) { return false; }
            if (!minFWMajorRev.Equals(other.minFWMajorRev)) { return false; }
            if (!minFWMinorRev.Equals(other.minFWMinorRev)) { return false; }
            if (!minFWDotRev.Equals(other.minFWDotRev)) { return false; }
            if (!minFWBuildRev.Equals(other.minFWBuildRev)) { return false; }
            if (!isSleeping.Equals(other.isSleeping)) { return false; }
            if (deviceModelName != other.deviceModelName) { return false; }

            return true;
        }

    }
    // Do not edit the code above this point
}
