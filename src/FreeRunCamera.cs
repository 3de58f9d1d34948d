/*
 * Wraps a UniCamera for free-run grabbing on top of CameraBase, sharing the base's camera,
 * isEnabled, maxImageSize and grabSettings state. The constructor opens the device at once.
 * SetAcquiring then enables the camera exactly once, prepares a free grab unless the current
 * format is DCAM_FORMAT7, and stores a frame time worked out from a per-mode camera register and
 * the data bit rate. ReleaseDevice undoes this: it stops grabbing, unsubscribes events and clears
 * isEnabled, so a later SetAcquiring call can succeed. CreateProfileStore builds a RegisterMap of
 * named register addresses, taking the names from ResourceStrings.DecodeString.
 */
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using JalvaNex;
using System;
using System.Diagnostics;

/// <summary>
/// Holds no fields of its own beyond the static divisor table. All per-device state lives in
/// CameraBase and is changed here only through isEnabled and grabSettings.
/// </summary>
internal sealed class FreeRunCamera : CameraBase {
    /// <summary>
    /// Opens the device before marking the IIDC_1394b feature as ReadOnly, so the feature call is
    /// made on an opened camera. Any exception from either call leaves the constructor, and no
    /// instance is returned.
    /// </summary>
    internal FreeRunCamera(UniCamera device) : base(device) {
        camera.Open();
        camera.SetFeatureStatus(enUniFeature.IIDC_1394b, enUniFeatureState.ReadOnly);
    }

    /// <summary>
    /// Indexed by (int)camera.DataBitRate in CalculateFrameTime, so only indexes 0 to 3 are valid;
    /// any other value throws IndexOutOfRangeException. Each entry is double the one before it. The
    /// field is readonly but the array elements are not, so writing an element changes the frame
    /// time for every instance.
    /// </summary>
    public static readonly uint[] BitRateDivisors = {1024, 2048, 4096, 8192 };

    /// <summary>
    /// Only unbuffered acquisition is supported, and only while the camera is not already enabled.
    /// On success, isEnabled is true and grabSettings holds a fresh frame time.
    /// </summary>
    public override void SetAcquiring(bool buffered) {
        // This check runs first, so an already-enabled camera gets InvalidOperationException even
        // when buffered is also true.
        if (isEnabled) {
            throw new InvalidOperationException(ResourceStrings.DecodeString(-1422667000));
        } else if (buffered) {
            // The exception message and the parameter name both come from the resource table
            // rather than from literals.
            throw new ArgumentException(ResourceStrings.DecodeString(-1422666938), ResourceStrings.DecodeString(-1422666876));
        }
        // The flag is set before the device calls below. If LoadCameraInfo, PrepareFreeGrab or the
        // register read throws, isEnabled stays true, and further SetAcquiring calls throw until
        // ReleaseDevice clears it.
        isEnabled = true;
        // Called after the flag is set and before the current format, color code, maximum size and
        // mode are read below.
        LoadCameraInfo();
        // In DCAM_FORMAT7 no free grab is prepared, and the camera keeps whatever mode it already
        // has. The frame time is still computed below in both cases.
        if (camera.CurDcamFormat != enUniDCamFormat.DCAM_FORMAT7) {
            // Requests the full maximum width and height with the camera's current color code. The
            // int sizes are cast to uint, so a negative size would wrap to a very large value.
            var mode = new FreeMode(0, camera.CurColorCodeEn, (uint)maxImageSize.Width, (uint)maxImageSize.Height);
            camera.PrepareFreeGrab(mode);
        }
        // Recomputed on every successful SetAcquiring, so a change of mode or bit rate between
        // sessions is picked up the next time acquisition is enabled.
        grabSettings.SetFrameTime(CalculateFrameTime());
        // Built as prefix plus display name plus suffix. The prefix string is the same one
        // ReleaseDevice uses, and only the suffix differs.
        Trace.WriteLine(ResourceStrings.DecodeString(-1422666859) + GetDisplayName() + ResourceStrings.DecodeString(-1422666823));
    }

    /// <summary>
    /// Leaves the camera reusable: once isEnabled is cleared, SetAcquiring accepts a new call.
    /// </summary>
    public override void ReleaseDevice() {
        // If StopGrab throws UniControlException, UnsubscribeCameraEvents is skipped. The
        // exception is then swallowed, so the caller sees success either way. Exceptions of any
        // other type propagate, and in that case isEnabled stays true.
        try {
            StopGrab();
            UnsubscribeCameraEvents();
        } catch (UniControlException) {
        }
        // Placed after the try block, so the flag is cleared even when a UniControlException was
        // swallowed above.
        isEnabled = false;
        Trace.WriteLine(ResourceStrings.DecodeString(-1422666859) + GetDisplayName() + ResourceStrings.DecodeString(-1422666812));
    }
    /// <summary>
    /// Returns InterfaceDCam as a constant, without asking the device.
    /// </summary>
    public override enUniInterfaceType GetInterfaceType() {
        return enUniInterfaceType.InterfaceDCam;
    }
    /// <summary>
    /// Returns false in every case.
    /// </summary>
    public override bool ShouldRefreshFromCamera() {
        return false;
    }
    /// <summary>
    /// Reads camera.FreeBandwidth on each call, so the size follows the device's current value
    /// rather than a cached one.
    /// </summary>
    public override uint GetRequiredBufferSize() {
        return camera.FreeBandwidth;
    }
    /// <summary>
    /// Builds a new map on each call, adding one register per line in a fixed order. Every name is
    /// decoded at runtime from a numeric key. The block from 0xF0F08000 to 0xF0F0F07C repeats the
    /// same offsets at a stride of 0x1000, giving eight blocks. The address read in
    /// CalculateFrameTime falls on offset 0x44 of one of these blocks.
    /// </summary>
    protected override RegisterMap CreateProfileStore() {
        var map = new RegisterMap();
        // The first group covers addresses from 0xF0F00000 up to 0xF0F008C4, with irregular gaps.
        map.AddRegister(ResourceStrings.DecodeString(-1422666797), 0xF0F00000);
        map.AddRegister(ResourceStrings.DecodeString(-1422666782), 0xF0F00600);
        map.AddRegister(ResourceStrings.DecodeString(-1422667255), 0xF0F00604);
        map.AddRegister(ResourceStrings.DecodeString(-1422667240), 0xF0F00608);
        map.AddRegister(ResourceStrings.DecodeString(-1422667227), 0xF0F0060C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667209), 0xF0F00610);
        map.AddRegister(ResourceStrings.DecodeString(-1422667200), 0xF0F00614);
        map.AddRegister(ResourceStrings.DecodeString(-1422667181), 0xF0F00618);
        map.AddRegister(ResourceStrings.DecodeString(-1422667139), 0xF0F0061C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667150), 0xF0F00620);
        map.AddRegister(ResourceStrings.DecodeString(-1422667105), 0xF0F00624);
        map.AddRegister(ResourceStrings.DecodeString(-1422667095), 0xF0F00628);
        map.AddRegister(ResourceStrings.DecodeString(-1422667088), 0xF0F0062C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667070), 0xF0F00630);
        map.AddRegister(ResourceStrings.DecodeString(-1422667054), 0xF0F00800);
        map.AddRegister(ResourceStrings.DecodeString(-1422667011), 0xF0F00804);
        map.AddRegister(ResourceStrings.DecodeString(-1422667506), 0xF0F00808);
        map.AddRegister(ResourceStrings.DecodeString(-1422667490), 0xF0F0080C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667478), 0xF0F00810);
        map.AddRegister(ResourceStrings.DecodeString(-1422667460), 0xF0F00814);
        map.AddRegister(ResourceStrings.DecodeString(-1422667441), 0xF0F00818);
        map.AddRegister(ResourceStrings.DecodeString(-1422667453), 0xF0F0081C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667439), 0xF0F00820);
        map.AddRegister(ResourceStrings.DecodeString(-1422667414), 0xF0F00824);
        map.AddRegister(ResourceStrings.DecodeString(-1422667393), 0xF0F00828);
        map.AddRegister(ResourceStrings.DecodeString(-1422667405), 0xF0F0082C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667363), 0xF0F00830);
        map.AddRegister(ResourceStrings.DecodeString(-1422667373), 0xF0F00834);
        map.AddRegister(ResourceStrings.DecodeString(-1422667331), 0xF0F00838);
        map.AddRegister(ResourceStrings.DecodeString(-1422667315), 0xF0F0083C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667299), 0xF0F00880);
        map.AddRegister(ResourceStrings.DecodeString(-1422667306), 0xF0F00884);
        map.AddRegister(ResourceStrings.DecodeString(-1422667288), 0xF0F00888);
        map.AddRegister(ResourceStrings.DecodeString(-1422667267), 0xF0F0088C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667768), 0xF0F008C0);
        map.AddRegister(ResourceStrings.DecodeString(-1422667755), 0xF0F008C4);
        // This is the first of the eight strided blocks. Each block lists offsets 0x00 to 0x14,
        // 0x34 to 0x4C, 0x58 and 0x7C. For mode m, CalculateFrameTime reads offset 0x44 of the
        // block at 0xF0F08000 + m * 0x1000, so mode 0 reads 0xF0F08044 below.
        map.AddRegister(ResourceStrings.DecodeString(-1422667741), 0xF0F08000);
        map.AddRegister(ResourceStrings.DecodeString(-1422667711), 0xF0F08004);
        map.AddRegister(ResourceStrings.DecodeString(-1422667672), 0xF0F08008);
        map.AddRegister(ResourceStrings.DecodeString(-1422667662), 0xF0F0800C);
        map.AddRegister(ResourceStrings.DecodeString(-1422667624), 0xF0F08010);
        map.AddRegister(ResourceStrings.DecodeString(-1422667587), 0xF0F08014);
        map.AddRegister(ResourceStrings.DecodeString(-1422667583), 0xF0F08034);
        map.AddRegister(ResourceStrings.DecodeString(-1422667547), 0xF0F08038);
        map.AddRegister(ResourceStrings.DecodeString(-1422665973), 0xF0F0803C);
        map.AddRegister(ResourceStrings.DecodeString(-1422665943), 0xF0F08040);
        map.AddRegister(ResourceStrings.DecodeString(-1422665934), 0xF0F08044);
        map.AddRegister(ResourceStrings.DecodeString(-1422665897), 0xF0F08048);
        map.AddRegister(ResourceStrings.DecodeString(-1422665865), 0xF0F0804C);
        map.AddRegister(ResourceStrings.DecodeString(-1422665830), 0xF0F08058);
        map.AddRegister(ResourceStrings.DecodeString(-1422665793), 0xF0F0807C);
        map.AddRegister(ResourceStrings.DecodeString(-1422665786), 0xF0F09000);
        map.AddRegister(ResourceStrings.DecodeString(-1422665756), 0xF0F09004);
        map.AddRegister(ResourceStrings.DecodeString(-1422666225), 0xF0F09008);
        map.AddRegister(ResourceStrings.DecodeString(-1422666223), 0xF0F0900C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666177), 0xF0F09010);
        map.AddRegister(ResourceStrings.DecodeString(-1422666176), 0xF0F09014);
        map.AddRegister(ResourceStrings.DecodeString(-1422666140), 0xF0F09034);
        map.AddRegister(ResourceStrings.DecodeString(-1422666104), 0xF0F09038);
        map.AddRegister(ResourceStrings.DecodeString(-1422666066), 0xF0F0903C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666036), 0xF0F09040);
        map.AddRegister(ResourceStrings.DecodeString(-1422666031), 0xF0F09044);
        map.AddRegister(ResourceStrings.DecodeString(-1422665990), 0xF0F09048);
        map.AddRegister(ResourceStrings.DecodeString(-1422666470), 0xF0F0904C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666439), 0xF0F09058);
        map.AddRegister(ResourceStrings.DecodeString(-1422666430), 0xF0F0907C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666395), 0xF0F0A000);
        map.AddRegister(ResourceStrings.DecodeString(-1422666357), 0xF0F0A004);
        map.AddRegister(ResourceStrings.DecodeString(-1422666350), 0xF0F0A008);
        map.AddRegister(ResourceStrings.DecodeString(-1422666316), 0xF0F0A00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666302), 0xF0F0A010);
        map.AddRegister(ResourceStrings.DecodeString(-1422666265), 0xF0F0A014);
        map.AddRegister(ResourceStrings.DecodeString(-1422666741), 0xF0F0A034);
        map.AddRegister(ResourceStrings.DecodeString(-1422666705), 0xF0F0A038);
        map.AddRegister(ResourceStrings.DecodeString(-1422666675), 0xF0F0A03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666669), 0xF0F0A040);
        map.AddRegister(ResourceStrings.DecodeString(-1422666636), 0xF0F0A044);
        map.AddRegister(ResourceStrings.DecodeString(-1422666599), 0xF0F0A048);
        map.AddRegister(ResourceStrings.DecodeString(-1422666567), 0xF0F0A04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422666532), 0xF0F0A058);
        map.AddRegister(ResourceStrings.DecodeString(-1422666527), 0xF0F0A07C);
        // This block starts at 0xF0F0B000, which is mode 3 in the 4096-byte stride. Its 0x44
        // entry, 0xF0F0B044, is what CalculateFrameTime reads when CurDcamMode is 3.
        map.AddRegister(ResourceStrings.DecodeString(-1422677240), 0xF0F0B000);
        map.AddRegister(ResourceStrings.DecodeString(-1422677202), 0xF0F0B004);
        map.AddRegister(ResourceStrings.DecodeString(-1422677199), 0xF0F0B008);
        map.AddRegister(ResourceStrings.DecodeString(-1422677157), 0xF0F0B00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677151), 0xF0F0B010);
        map.AddRegister(ResourceStrings.DecodeString(-1422677110), 0xF0F0B014);
        map.AddRegister(ResourceStrings.DecodeString(-1422677074), 0xF0F0B034);
        map.AddRegister(ResourceStrings.DecodeString(-1422677070), 0xF0F0B038);
        map.AddRegister(ResourceStrings.DecodeString(-1422677040), 0xF0F0B03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677002), 0xF0F0B040);
        map.AddRegister(ResourceStrings.DecodeString(-1422677477), 0xF0F0B044);
        map.AddRegister(ResourceStrings.DecodeString(-1422677444), 0xF0F0B048);
        map.AddRegister(ResourceStrings.DecodeString(-1422677412), 0xF0F0B04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677405), 0xF0F0B058);
        map.AddRegister(ResourceStrings.DecodeString(-1422677372), 0xF0F0B07C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677329), 0xF0F0C000);
        map.AddRegister(ResourceStrings.DecodeString(-1422677299), 0xF0F0C004);
        map.AddRegister(ResourceStrings.DecodeString(-1422677292), 0xF0F0C008);
        map.AddRegister(ResourceStrings.DecodeString(-1422677250), 0xF0F0C00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677756), 0xF0F0C010);
        map.AddRegister(ResourceStrings.DecodeString(-1422677719), 0xF0F0C014);
        map.AddRegister(ResourceStrings.DecodeString(-1422677683), 0xF0F0C034);
        map.AddRegister(ResourceStrings.DecodeString(-1422677679), 0xF0F0C038);
        map.AddRegister(ResourceStrings.DecodeString(-1422677641), 0xF0F0C03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677611), 0xF0F0C040);
        map.AddRegister(ResourceStrings.DecodeString(-1422677570), 0xF0F0C044);
        map.AddRegister(ResourceStrings.DecodeString(-1422677565), 0xF0F0C048);
        map.AddRegister(ResourceStrings.DecodeString(-1422677533), 0xF0F0C04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422678010), 0xF0F0C058);
        map.AddRegister(ResourceStrings.DecodeString(-1422677973), 0xF0F0C07C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677966), 0xF0F0D000);
        map.AddRegister(ResourceStrings.DecodeString(-1422677936), 0xF0F0D004);
        map.AddRegister(ResourceStrings.DecodeString(-1422677893), 0xF0F0D008);
        map.AddRegister(ResourceStrings.DecodeString(-1422677859), 0xF0F0D00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422677845), 0xF0F0D010);
        map.AddRegister(ResourceStrings.DecodeString(-1422677812), 0xF0F0D014);
        map.AddRegister(ResourceStrings.DecodeString(-1422677808), 0xF0F0D034);
        map.AddRegister(ResourceStrings.DecodeString(-1422677772), 0xF0F0D038);
        map.AddRegister(ResourceStrings.DecodeString(-1422676198), 0xF0F0D03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676168), 0xF0F0D040);
        map.AddRegister(ResourceStrings.DecodeString(-1422676131), 0xF0F0D044);
        map.AddRegister(ResourceStrings.DecodeString(-1422676122), 0xF0F0D048);
        map.AddRegister(ResourceStrings.DecodeString(-1422676090), 0xF0F0D04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676059), 0xF0F0D058);
        map.AddRegister(ResourceStrings.DecodeString(-1422676018), 0xF0F0D07C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676015), 0xF0F0E000);
        map.AddRegister(ResourceStrings.DecodeString(-1422675977), 0xF0F0E004);
        map.AddRegister(ResourceStrings.DecodeString(-1422676450), 0xF0F0E008);
        map.AddRegister(ResourceStrings.DecodeString(-1422676448), 0xF0F0E00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676402), 0xF0F0E010);
        map.AddRegister(ResourceStrings.DecodeString(-1422676397), 0xF0F0E014);
        map.AddRegister(ResourceStrings.DecodeString(-1422676361), 0xF0F0E034);
        map.AddRegister(ResourceStrings.DecodeString(-1422676325), 0xF0F0E038);
        map.AddRegister(ResourceStrings.DecodeString(-1422676295), 0xF0F0E03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676257), 0xF0F0E040);
        map.AddRegister(ResourceStrings.DecodeString(-1422676256), 0xF0F0E044);
        map.AddRegister(ResourceStrings.DecodeString(-1422676731), 0xF0F0E048);
        map.AddRegister(ResourceStrings.DecodeString(-1422676699), 0xF0F0E04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676664), 0xF0F0E058);
        map.AddRegister(ResourceStrings.DecodeString(-1422676627), 0xF0F0E07C);
        // This is the last strided block, for mode 7. A mode of 8 or more would make
        // CalculateFrameTime read an address past these blocks.
        map.AddRegister(ResourceStrings.DecodeString(-1422676620), 0xF0F0F000);
        map.AddRegister(ResourceStrings.DecodeString(-1422676582), 0xF0F0F004);
        map.AddRegister(ResourceStrings.DecodeString(-1422676547), 0xF0F0F008);
        map.AddRegister(ResourceStrings.DecodeString(-1422676537), 0xF0F0F00C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676499), 0xF0F0F010);
        map.AddRegister(ResourceStrings.DecodeString(-1422676490), 0xF0F0F014);
        map.AddRegister(ResourceStrings.DecodeString(-1422676966), 0xF0F0F034);
        map.AddRegister(ResourceStrings.DecodeString(-1422676930), 0xF0F0F038);
        map.AddRegister(ResourceStrings.DecodeString(-1422676900), 0xF0F0F03C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676894), 0xF0F0F040);
        map.AddRegister(ResourceStrings.DecodeString(-1422676857), 0xF0F0F044);
        map.AddRegister(ResourceStrings.DecodeString(-1422676824), 0xF0F0F048);
        map.AddRegister(ResourceStrings.DecodeString(-1422676792), 0xF0F0F04C);
        map.AddRegister(ResourceStrings.DecodeString(-1422676753), 0xF0F0F058);
        map.AddRegister(ResourceStrings.DecodeString(-1422676752), 0xF0F0F07C);
        // From here the addresses move to the 0xF1000000 range and no longer follow a fixed
        // stride.
        map.AddRegister(ResourceStrings.DecodeString(-1422679269), 0xF1000000);
        map.AddRegister(ResourceStrings.DecodeString(-1422679263), 0xF1000004);
        map.AddRegister(ResourceStrings.DecodeString(-1422679223), 0xF1000010);
        map.AddRegister(ResourceStrings.DecodeString(-1422679210), 0xF1000014);
        map.AddRegister(ResourceStrings.DecodeString(-1422679175), 0xF1000018);
        map.AddRegister(ResourceStrings.DecodeString(-1422679168), 0xF100001C);
        map.AddRegister(ResourceStrings.DecodeString(-1422679125), 0xF1000040);
        map.AddRegister(ResourceStrings.DecodeString(-1422679115), 0xF1000044);
        map.AddRegister(ResourceStrings.DecodeString(-1422679103), 0xF1000048);
        map.AddRegister(ResourceStrings.DecodeString(-1422679059), 0xF100004C);
        map.AddRegister(ResourceStrings.DecodeString(-1422679047), 0xF1000100);
        map.AddRegister(ResourceStrings.DecodeString(-1422679547), 0xF1000200);
        map.AddRegister(ResourceStrings.DecodeString(-1422679508), 0xF1000208);
        map.AddRegister(ResourceStrings.DecodeString(-1422679495), 0xF100020C);
        map.AddRegister(ResourceStrings.DecodeString(-1422679482), 0xF1000210);
        map.AddRegister(ResourceStrings.DecodeString(-1422679472), 0xF1000220);
        map.AddRegister(ResourceStrings.DecodeString(-1422679454), 0xF1000224);
        map.AddRegister(ResourceStrings.DecodeString(-1422679409), 0xF1000228);
        map.AddRegister(ResourceStrings.DecodeString(-1422679399), 0xF1000240);
        map.AddRegister(ResourceStrings.DecodeString(-1422679381), 0xF1000244);
        map.AddRegister(ResourceStrings.DecodeString(-1422679375), 0xF1000248);
        map.AddRegister(ResourceStrings.DecodeString(-1422679330), 0xF1000250);
        map.AddRegister(ResourceStrings.DecodeString(-1422679320), 0xF1000254);
        map.AddRegister(ResourceStrings.DecodeString(-1422679306), 0xF1000258);
        map.AddRegister(ResourceStrings.DecodeString(-1422679777), 0xF1000260);
        map.AddRegister(ResourceStrings.DecodeString(-1422679769), 0xF1000270);
        map.AddRegister(ResourceStrings.DecodeString(-1422679735), 0xF1000280);
        map.AddRegister(ResourceStrings.DecodeString(-1422679718), 0xF1000284);
        map.AddRegister(ResourceStrings.DecodeString(-1422679711), 0xF1000288);
        map.AddRegister(ResourceStrings.DecodeString(-1422679668), 0xF100028C);
        // These two addresses are also used two lines above, each paired with a different decoded
        // name.
        map.AddRegister(ResourceStrings.DecodeString(-1422679653), 0xF1000280);
        map.AddRegister(ResourceStrings.DecodeString(-1422679642), 0xF1000284);
        map.AddRegister(ResourceStrings.DecodeString(-1422679601), 0xF1000290);
        map.AddRegister(ResourceStrings.DecodeString(-1422679599), 0xF1000294);
        map.AddRegister(ResourceStrings.DecodeString(-1422679564), 0xF10002A0);
        map.AddRegister(ResourceStrings.DecodeString(-1422680035), 0xF10002B0);
        map.AddRegister(ResourceStrings.DecodeString(-1422680018), 0xF10002B4);
        map.AddRegister(ResourceStrings.DecodeString(-1422680011), 0xF1000300);
        map.AddRegister(ResourceStrings.DecodeString(-1422679997), 0xF1000304);
        map.AddRegister(ResourceStrings.DecodeString(-1422679957), 0xF1000308);
        map.AddRegister(ResourceStrings.DecodeString(-1422679949), 0xF100030C);
        map.AddRegister(ResourceStrings.DecodeString(-1422679909), 0xF1000320);
        map.AddRegister(ResourceStrings.DecodeString(-1422679904), 0xF1000324);
        map.AddRegister(ResourceStrings.DecodeString(-1422679861), 0xF1000328);
        map.AddRegister(ResourceStrings.DecodeString(-1422679854), 0xF100032C);
        map.AddRegister(ResourceStrings.DecodeString(-1422679819), 0xF1000340);
        map.AddRegister(ResourceStrings.DecodeString(-1422678241), 0xF1000350);
        map.AddRegister(ResourceStrings.DecodeString(-1422678230), 0xF1000354);
        map.AddRegister(ResourceStrings.DecodeString(-1422678221), 0xF1000360);
        map.AddRegister(ResourceStrings.DecodeString(-1422678183), 0xF1000364);
        map.AddRegister(ResourceStrings.DecodeString(-1422678175), 0xF1000368);
        map.AddRegister(ResourceStrings.DecodeString(-1422678135), 0xF1000370);
        map.AddRegister(ResourceStrings.DecodeString(-1422678118), 0xF1000390);
        map.AddRegister(ResourceStrings.DecodeString(-1422678112), 0xF1000394);
        map.AddRegister(ResourceStrings.DecodeString(-1422678072), 0xF1000398);
        map.AddRegister(ResourceStrings.DecodeString(-1422678064), 0xF10003A0);
        map.AddRegister(ResourceStrings.DecodeString(-1422678022), 0xF1000400);
        map.AddRegister(ResourceStrings.DecodeString(-1422678528), 0xF1000410);
        // Uses the same address as the line above, paired with a different decoded name.
        map.AddRegister(ResourceStrings.DecodeString(-1422678487), 0xF1000410);
        map.AddRegister(ResourceStrings.DecodeString(-1422678479), 0xF1000414);
        map.AddRegister(ResourceStrings.DecodeString(-1422678437), 0xF1000420);
        map.AddRegister(ResourceStrings.DecodeString(-1422678430), 0xF1000440);
        map.AddRegister(ResourceStrings.DecodeString(-1422678395), 0xF1000510);
        map.AddRegister(ResourceStrings.DecodeString(-1422678383), 0xF1000520);
        map.AddRegister(ResourceStrings.DecodeString(-1422678365), 0xF1000530);
        map.AddRegister(ResourceStrings.DecodeString(-1422678330), 0xF1000540);
        map.AddRegister(ResourceStrings.DecodeString(-1422678296), 0xF1000550);
        map.AddRegister(ResourceStrings.DecodeString(-1422678283), 0xF1000560);
        map.AddRegister(ResourceStrings.DecodeString(-1422678756), 0xF1000564);
        map.AddRegister(ResourceStrings.DecodeString(-1422678745), 0xF1000568);
        map.AddRegister(ResourceStrings.DecodeString(-1422678711), 0xF1000570);
        map.AddRegister(ResourceStrings.DecodeString(-1422678701), 0xF1000580);
        map.AddRegister(ResourceStrings.DecodeString(-1422678661), 0xF10005B0);
        map.AddRegister(ResourceStrings.DecodeString(-1422678625), 0xF1000600);
        map.AddRegister(ResourceStrings.DecodeString(-1422678613), 0xF1000604);
        map.AddRegister(ResourceStrings.DecodeString(-1422678607), 0xF1000610);
        map.AddRegister(ResourceStrings.DecodeString(-1422678563), 0xF1000614);
        map.AddRegister(ResourceStrings.DecodeString(-1422678549), 0xF1000620);
        map.AddRegister(ResourceStrings.DecodeString(-1422678538), 0xF1000624);
        map.AddRegister(ResourceStrings.DecodeString(-1422679009), 0xF1000630);
        map.AddRegister(ResourceStrings.DecodeString(-1422678995), 0xF1000634);
        map.AddRegister(ResourceStrings.DecodeString(-1422678987), 0xF1000800);
        map.AddRegister(ResourceStrings.DecodeString(-1422678973), 0xF1000808);
        map.AddRegister(ResourceStrings.DecodeString(-1422678933), 0xF1000810);
        map.AddRegister(ResourceStrings.DecodeString(-1422678925), 0xF1000818);
        map.AddRegister(ResourceStrings.DecodeString(-1422678885), 0xF1002000);
        map.AddRegister(ResourceStrings.DecodeString(-1422678880), 0xF1002004);
        map.AddRegister(ResourceStrings.DecodeString(-1422678836), 0xF1002008);
        map.AddRegister(ResourceStrings.DecodeString(-1422678824), 0xF10080C0);
        map.AddRegister(ResourceStrings.DecodeString(-1422678787), 0xF10080C4);
        map.AddRegister(ResourceStrings.DecodeString(-1422673148), 0xF10080C8);
        // This is the last entry. The map is returned to the base class, which owns it from here
        // on.
        map.AddRegister(ResourceStrings.DecodeString(-1422673105), 0xF1100000);
        return map;
    }
    /// <summary>
    /// Reads one register of the current mode and converts its upper 16 bits into a frame time,
    /// scaled by the divisor chosen by the data bit rate. Only SetAcquiring calls it, after the
    /// free grab is prepared.
    /// </summary>
    private uint CalculateFrameTime() {
        // The enum is cast to int and then to uint, so a negative mode value would wrap to a huge
        // number before it is used in the address.
        var mode = (uint)(int)camera.CurDcamMode;
        // Each mode's block is 4096 bytes apart. For example, mode 2 gives 0xF0F08044 + 8192 =
        // 0xF0F0A044. The sum is unchecked uint arithmetic.
        var register = camera.GetRegister(0xF0F08044 + mode * 4096);
        // Keeps only the high 16 bits and drops the low 16. For example, a register value of
        // 0x04000000 gives a packetSize of 1024.
        var packetSize = register >> 16;
        // Divides in float, scales by 1000, then truncates to uint. Example: packetSize 1024 with
        // DataBitRate index 1 gives divisor 2048, so 0.5 * 1000 = 500. A packetSize of 0 gives 0
        // for every divisor.
        var frameTime = (uint)(packetSize / (float)BitRateDivisors[(int)camera.DataBitRate] * 1000.0f);
        return frameTime;
    }
}
