namespace App.Resources
{
    /// <summary>
    /// Holds one decoded string per field, computed by the field initializers when an instance is
    /// built. Initializers run in the order the fields are written, before any constructor body.
    /// Each instance therefore decodes every entry again, so repeated construction repeats all of
    /// that work. If any initializer throws, construction fails and no instance exists; no field is
    /// left half-set. Most fields join the base address from the current session's Js value to a
    /// decoded path. Segment53–55, Segment74 and Segment75 are decoded values with no base address
    /// in front.
    /// </summary>
    internal class StringTable
    {
        /// <summary>
        /// The base address is read from SessionInfo.Js when this instance is built and is fixed by
        /// readonly. If the session changes later, an existing instance still holds the old prefix,
        /// and only a new instance picks up the new one. string.Concat treats a null argument as
        /// empty. A null base address therefore yields only the decoded path, not an exception from
        /// the join itself. The integer passed to GetResourceString is a constant expression, and
        /// only its resulting value selects the resource. The second argument to Decrypt goes with
        /// that resource. The pair has to stay together: changing either one alone changes what the
        /// field decodes to.
        /// </summary>
        internal readonly string GetSettingsUrl = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1532129939 ^ -1532107249), 59956));
        /// <summary>
        /// Same shape as GetSettingsUrl: session prefix plus a decoded path. Only the resource selector
        /// and the Decrypt argument differ.
        /// </summary>
        internal readonly string Segment02 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1375833538 ^ -1375856222), 57851));
        internal readonly string Segment03 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1967035956 ^ 1967062524), 61535));
        internal readonly string Segment04 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(13111430 ^ 2121193730 ^ 2124849778), 58339));
        internal readonly string Segment05 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269410152), 57655));
        internal readonly string Segment06 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-905943215 + 1918819443 ^ 1012871074), 63477));
        internal readonly string Segment07 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(114969791 ^ 114958359), 62688));
        internal readonly string Segment08 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1773254199 ^ 1773263593), 57551));
        /// <summary>
        /// Each selector may be written with +, ~, &lt;&lt; or &gt;&gt; as well as ^. Any rewrite
        /// that keeps the same integer value keeps the same entry.
        /// </summary>
        internal readonly string Segment09 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1274912689 >> 5 ^ -39813600), 60699));
        internal readonly string Segment10 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1268416631 ^ -1268444445), 62644));
        internal readonly string Segment11 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-690689544 ^ -690715562), 60533));
        internal readonly string Segment12 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1817347886 + 1843152613 ^ 25809501), 57439));
        internal readonly string Segment13 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(2010622552 ^ 2010629216), 58776));
        internal readonly string Segment14 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1574458911 ^ -1574451355), 60756));
        internal readonly string Segment15 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1316470567 << 5 ^ 822638058), 63629));
        internal readonly string Segment16 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(18341732 ^ 18329712), 61067));
        internal readonly string Segment17 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1375833538 ^ -1375855256), 58894));
        internal readonly string Segment18 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1013223620 + -993810740 ^ 19421194), 60260));
        internal readonly string Segment19 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1456401868 ^ -742843989 ^ -2055758923), 62853));
        internal readonly string Segment20 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-777210635 ^ -777206553), 57828));
        internal readonly string Segment21 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-690689544 ^ -690710094), 62568));
        internal readonly string Segment22 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(220717487 ^ 220696875), 59015));
        internal readonly string Segment23 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2043443490 ^ -2043415014), 60633));
        internal readonly string Segment24 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1980405183 ^ -1980425402), 62362));
        internal readonly string Segment25 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(798677506 ^ 798665530), 58375));
        internal readonly string Segment26 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2060540139 << 6 ^ 1269412912), 61679));
        internal readonly string Segment27 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(2137491967 ^ 2137520219), 58483));
        internal readonly string Segment28 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-47940232 << 4 ^ -767056286), 62777));
        internal readonly string Segment29 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1489266253 ^ -1489245283), 62321));
        internal readonly string Segment30 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~-55285874 ^ 55306769), 57455));
        internal readonly string Segment31 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1773254199 ^ -1773257879), 63070));
        /// <summary>
        /// Shifts on int operate in 32 bits and discard the high bits. Any rewrite of this selector
        /// has to reproduce that wrapped result, not a widened one.
        /// </summary>
        internal readonly string Segment32 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2079288828 << 6 ^ 69530588), 58260));
        internal readonly string Segment33 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1486372132 ^ 1486376498), 60795));
        /// <summary>
        /// The + in this selector wraps on int overflow in an unchecked context. The sum that feeds
        /// the ^ is the 32-bit result.
        /// </summary>
        internal readonly string Segment34 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(444266363 + 1342592436 ^ 1786855011), 63586));
        internal readonly string Segment35 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1676664273 ^ -1676652119), 58024));
        internal readonly string Segment36 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-908419518 ^ -908399110), 58381));
        internal readonly string Segment37 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1940977669 + 2024766297 ^ 83816614), 60878));
        internal readonly string Segment38 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-782917927 + 372296032 ^ -410641383), 59662));
        internal readonly string Segment39 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1969550988 ^ 1935844087 ^ -101064739), 61391));
        internal readonly string Segment40 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~-1060527645 ^ 1060514490), 62747));
        internal readonly string Segment41 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(18341732 ^ 18328504), 63115));
        internal readonly string Segment42 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1226331876 ^ 1226318842), 59670));
        internal readonly string Segment43 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1532129939 ^ -1532102597), 58790));
        internal readonly string Segment44 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114448277), 62024));
        internal readonly string Segment45 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1543584521 ^ 1543589583), 61479));
        internal readonly string Segment46 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1268416631 ^ -1268446605), 60485));
        internal readonly string Segment47 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~-1060527645 ^ 1060513854), 57847));
        internal readonly string Segment48 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(964652659 ^ 964630561), 58856));
        internal readonly string Segment49 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1486372132 ^ 1486375854), 59867));
        internal readonly string Segment50 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-380940157 ^ -380950977), 61392));
        internal readonly string Segment51 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(655789217 ^ 655817311), 59630));
        internal readonly string Segment52 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1013223620 + -993810740 ^ 19415204), 60790));
        /// <summary>
        /// Unlike the fields above, this entry has no session prefix. It is the decoded value
        /// alone, so it does not depend on SessionInfo.Js. It stays the same across sessions for
        /// the same resource and Decrypt argument.
        /// </summary>
        internal readonly string Segment53 = Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(397533539 ^ 397514245), 62954);
        /// <summary>
        /// Standalone decoded value, with no session prefix.
        /// </summary>
        internal readonly string Segment54 = Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1114032948 ^ 1114029130), 61240);
        /// <summary>
        /// Standalone decoded value, with no session prefix.
        /// </summary>
        internal readonly string Segment55 = Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1980405183 ^ -1980424736), 63651);
        /// <summary>
        /// The session-prefixed entries resume here. Moving a field between the prefixed and
        /// standalone groups changes whether the base address is prepended.
        /// </summary>
        internal readonly string Segment56 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1863403562 ^ -1863401422), 58784));
        internal readonly string Segment57 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1532631496 ^ 1532649926), 59555));
        internal readonly string Segment58 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1574458911 ^ -1574448727), 60420));
        internal readonly string Segment59 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(967281350 ^ 967307964), 61525));
        internal readonly string Segment60 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2034159612 + 1033627756 ^ -1000513316), 62917));
        internal readonly string Segment61 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(857320272 ^ 857330574), 62793));
        internal readonly string Segment62 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-908419518 ^ -908400820), 61973));
        internal readonly string Segment63 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-1202039824 ^ -1202050360), 59504));
        internal readonly string Segment64 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(2092261853 ^ 1124454855 ^ 1068550524), 58575));
        internal readonly string Segment65 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(857320272 ^ 857330416), 63186));
        internal readonly string Segment66 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(2019192008 ^ 2019169542), 59420));
        internal readonly string Segment67 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(-2091639235 ^ -2091621331), 60674));
        internal readonly string Segment68 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(786193968 ^ 786179086), 62057));
        internal readonly string Segment69 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1967035956 ^ 1967058010), 58626));
        internal readonly string Segment70 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~1980405183 ^ -1980428052), 59731));
        internal readonly string Segment71 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(1454819922 + 627651347 ^ 2082441095), 61420));
        internal readonly string Segment72 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~-721625095 ^ 721640214), 60443));
        internal readonly string Segment73 = string.Concat(PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(InAppBilling.AppCore.SessionInfo.Js), Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(123820997 ^ 123805833), 59485));
        /// <summary>
        /// Standalone decoded value, with no session prefix, like Segment53–55.
        /// </summary>
        internal readonly string Segment74 = Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(~-1973715435 ^ 1973746328), 60865);
        /// <summary>
        /// Standalone decoded value, with no session prefix. This is the last initializer to run,
        /// so it is decoded after every other field.
        /// </summary>
        internal readonly string Segment75 = Decoding.StringDecoder.Decrypt(Protection.ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114451879), 58333);
    }
}
