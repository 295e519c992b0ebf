/*
 * Defines the integer codes for VoIP phone settings and states: answering, codecs, DTMF, SIP
 * options, QoS marking, Ethernet link, time sync, time zones, countries, call states and status
 * prompts. No enum here gives explicit values, so each member's value is its position counting
 * from zero. Every enum starts with an INVALID_ member, so zero, and therefore the default value,
 * is invalid. Inserting, removing or reordering a member shifts the value of every member after
 * it, changing the meaning of any number already stored.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    /// <summary>
    /// Each member's value is one more than the ring count in its name: AA_IMMEDIATELY is 1,
    /// AA_ONE_RING is 2 and AA_THREE_RINGS is 4. k_autoAnswerRingCount names this as its type.
    /// </summary>
    public enum AutoAnswerCount
    {
        INVALID_AUTOANSWERCOUNT,
        AA_IMMEDIATELY,
        AA_ONE_RING,
        AA_TWO_RINGS,
        AA_THREE_RINGS,
    };

    /// <summary>
    /// The stored values are 1 and 2, not the numbers in the member names.
    /// </summary>
    public enum Codec723EncodingRate
    {
        INVALID_CODEC723ENCODINGRATE,
        ENCODING_RATE_53,
        ENCODING_RATE_63
    };

    public enum DtmfSipInfo
    {
        INVALID_DTMFSIPINFO,
        DTMF_SIP_INFO_OFF,
        DTMF_SIP_INFO_NORMAL,
        DTMF_SIP_INFO_SIMPLE
    };

    /// <summary>
    /// FEATURE_KEY_MAX is 4, one past the last real key, so the usable keys are 1 to 3 and the last
    /// member works as an upper bound.
    /// </summary>
    public enum FeatureKeys
    {
        INVALID_FEATUREKEYS,
        FEATURE_KEY_HOLD_RESUME,
        FEATURE_KEY_BLIND_TRANSFER,
        FEATURE_KEY_CONSULTATIVE_TRANSFER,
        FEATURE_KEY_MAX
    };

    /// <summary>
    /// OFFHOOK is 1 and ONHOOK is 2, so zero means the hook state was never set.
    /// </summary>
    public enum HookStateType
    {
        INVALID_HOOKSTATETYPE,
        OFFHOOK,
        ONHOOK
    };

    public enum KeepAliveMode
    {
        INVALID_KEEPALIVEMODE,
        KEEP_ALIVE_NONE,
        KEEP_ALIVE_OPTIONS,
        KEEP_ALIVE_REGISTER,
        KEEP_ALIVE_CRLF
    };

    /// <summary>
    /// Countries run in alphabetical order from VOIP_COUNTRY_ARGENTINA (1) to VOIP_COUNTRY_YEMEN
    /// (77), with VOIP_COUNTRY_USER_DEFINED last at 78.
    /// </summary>
    public enum PerCardCountryCode
    {
        INVALID_PERCARDCOUNTRYCODE,
        VOIP_COUNTRY_ARGENTINA,
        VOIP_COUNTRY_AUSTRALIA,
        VOIP_COUNTRY_AUSTRIA,
        VOIP_COUNTRY_BAHRAIN,
        VOIP_COUNTRY_BELGIUM,
        VOIP_COUNTRY_BRAZIL,
        VOIP_COUNTRY_BULGARIA,
        VOIP_COUNTRY_CANADA,
        VOIP_COUNTRY_CHILE,
        VOIP_COUNTRY_CHINA,
        VOIP_COUNTRY_COLOMBIA,
        VOIP_COUNTRY_CROATIA,
        VOIP_COUNTRY_CUBA,
        VOIP_COUNTRY_CYPRUS,
        VOIP_COUNTRY_CZECH_REPUBLIC,
        VOIP_COUNTRY_DENMARK,
        VOIP_COUNTRY_ECUADOR,
        VOIP_COUNTRY_EGYPT,
        VOIP_COUNTRY_EL_SALVADOR,
        VOIP_COUNTRY_FINLAND,
        VOIP_COUNTRY_FRANCE,
        VOIP_COUNTRY_GERMANY,
        VOIP_COUNTRY_GREECE,
        VOIP_COUNTRY_GUAM,
        VOIP_COUNTRY_HONG_KONG,
        VOIP_COUNTRY_HUNGARY,
        VOIP_COUNTRY_ICELAND,
        VOIP_COUNTRY_INDIA,
        VOIP_COUNTRY_INDONESIA,
        VOIP_COUNTRY_IRAQ,
        VOIP_COUNTRY_IRELAND,
        VOIP_COUNTRY_ISRAEL,
        VOIP_COUNTRY_ITALY,
        VOIP_COUNTRY_JAPAN,
        VOIP_COUNTRY_JORDAN,
        VOIP_COUNTRY_KAZAKHSTAN,
        VOIP_COUNTRY_KUWAIT,
        VOIP_COUNTRY_LATVIA,
        VOIP_COUNTRY_LEBANON,
        VOIP_COUNTRY_LUXEMBOURG,
        VOIP_COUNTRY_MACAO,
        VOIP_COUNTRY_MALAYSIA,
        VOIP_COUNTRY_MALTA,
        VOIP_COUNTRY_MEXICO,
        VOIP_COUNTRY_MOROCCO,
        VOIP_COUNTRY_NETHERLANDS,
        VOIP_COUNTRY_NEW_ZEALAND,
        VOIP_COUNTRY_NIGERIA,
        VOIP_COUNTRY_NORWAY,
        VOIP_COUNTRY_OMAN,
        VOIP_COUNTRY_PAKISTAN,
        VOIP_COUNTRY_PERU,
        VOIP_COUNTRY_PHILIPPINES,
        VOIP_COUNTRY_POLAND,
        VOIP_COUNTRY_PORTUGAL,
        VOIP_COUNTRY_ROMANIA,
        VOIP_COUNTRY_RUSSIA,
        VOIP_COUNTRY_SAUDI_ARABIA,
        VOIP_COUNTRY_SINGAPORE,
        VOIP_COUNTRY_SLOVAKIA,
        VOIP_COUNTRY_SLOVENIA,
        VOIP_COUNTRY_SOUTH_AFRICA,
        VOIP_COUNTRY_SOUTH_KOREA,
        VOIP_COUNTRY_SPAIN,
        VOIP_COUNTRY_SRI_LANKA,
        VOIP_COUNTRY_SWEDEN,
        VOIP_COUNTRY_SWITZERLAND,
        /// <summary>
        /// Still occupies value 68, so the countries after it keep their values. Deleting it would
        /// move VOIP_COUNTRY_TAIWAN from 69 to 68 and shift every later country the same way.
        /// </summary>
        UNUSED_VOIP_COUNTRY_SYRIA,
        VOIP_COUNTRY_TAIWAN,
        VOIP_COUNTRY_THAILAND,
        VOIP_COUNTRY_TURKEY,
        VOIP_COUNTRY_UKRAINE,
        VOIP_COUNTRY_UAE,
        VOIP_COUNTRY_UNITED_KINGDOM,
        VOIP_COUNTRY_USA,
        VOIP_COUNTRY_VIETNAM,
        VOIP_COUNTRY_YEMEN,
        VOIP_COUNTRY_USER_DEFINED
    }

    /// <summary>
    /// Values are list positions, not DiffServ code points: QOS_DIFFSERV_CS0 is 1 and
    /// QOS_DIFFSERV_EF is 19. Casting the enum does not give the value carried in the packet
    /// header.
    /// </summary>
    public enum QoSDiffServ
    {
        INVALID_QOSDIFFSERV,
        QOS_DIFFSERV_CS0,
        QOS_DIFFSERV_CS1,
        QOS_DIFFSERV_AF11,
        QOS_DIFFSERV_AF12,
        QOS_DIFFSERV_AF13,
        QOS_DIFFSERV_CS2,
        QOS_DIFFSERV_AF21,
        QOS_DIFFSERV_AF22,
        QOS_DIFFSERV_AF23,
        QOS_DIFFSERV_CS3,
        QOS_DIFFSERV_AF31,
        QOS_DIFFSERV_AF32,
        QOS_DIFFSERV_AF33,
        QOS_DIFFSERV_CS4,
        QOS_DIFFSERV_AF41,
        QOS_DIFFSERV_AF42,
        QOS_DIFFSERV_AF43,
        QOS_DIFFSERV_CS5,
        QOS_DIFFSERV_EF,
        QOS_DIFFSERV_CS6,
        QOS_DIFFSERV_CS7
    };

    public enum QoSMode
    {
        INVALID_QOSMODE,
        QOS_MODE_TOS,
        QOS_MODE_DIFFSERV
    };

    public enum RingType
    {
        INVALID_RINGTYPE,
        RING_TYPE_CLASSIC,
        RING_TYPE_SILENT
    };

    /// <summary>
    /// The stored values are 1 to 3, not the numbers in the names, so DND_603 is 3. k_dndMode names
    /// this as its type.
    /// </summary>
    public enum SIPDND
    {
        INVALID_SIPDND,
        DND_480,
        DND_486,
        DND_603
    };

    public enum SIPPrack
    {
        INVALID_SIPPRACK,
        PRACK_NONE,
        PRACK_SUPPORTED,
        PRACK_REQUIRED
    };

    public enum SIPProxyVendor
    {
        INVALID_SIPPROXYVENDOR,
        PROXY_GENERIC,
        PROXY_AVAYA_SES,
        PROXY_AVAYA_SM,
        PROXY_AVAYA_IPOFFICE,
        PROXY_AVAYA_CS1000,
        PROXY_CISCO,
        PROXY_SHORETEL,
        PROXY_LYNC,
        PROXY_MITEL
    };

    public enum SIPSCertPreference
    {
        INVALID_SIPSCERTPREFERENCE,
        CERT_PREF_FULLY_VERIFY,
        CERT_PREF_TRUST,
        CERT_PREF_KEYWORD,
        CERT_PREF_ACCEPT_ALL
    };

    /// <summary>
    /// SRTP_DISABLED is 1 and SRTP_REQUIRED is 4, with SRTP_ALLOWED and SRTP_PREFERED in between.
    /// </summary>
    public enum SIPSrtp
    {
        INVALID_SIPSRTP,
        SRTP_DISABLED,
        SRTP_ALLOWED,
        SRTP_PREFERED,
        SRTP_REQUIRED
    }

    public enum SIPTransportMode
    {
        INVALID_SIPTRANSPORTMODE,
        SIP_TRANSPORT_UDP,
        SIP_TRANSPORT_TCP,
        SIP_TRANSPORT_TLS
    };

    public enum SessRefreshMethod
    {
        INVALID_SESSREFRESHMETHOD,
        SESS_REFRESH_INVITE,
        SESS_REFRESH_UPDATE
    };

    public enum SessionRefresherMode
    {
        INVALID_SESSIONREFRESHERMODE,
        SESSION_REFRESH_AUTO,
        SESSION_REFRESH_UAS,
        SESSION_REFRESH_UAC,
        SESSION_REFRESH_LOCAL,
        SESSION_REFRESH_PEER
    };

    public enum TFTPSrvMode
    {
        INVALID_TFTPSRVMODE,
        TFTP_SRV_NONE,
        TFTP_SRV_STATIC,
        TFTP_SRV_DHCP_66,
        TFTP_SRV_CUSTOM,
        TFTP_SRV_CUSTOM_BINARY_IPV4ADDRS
    };

    /// <summary>
    /// k_syncTime names this as its type. TIME_SYNC_STATIC is 1, TIME_SYNC_SNTP is 2 and
    /// TIME_SYNC_HOST is 3.
    /// </summary>
    public enum TimeSyncMode
    {
        INVALID_TIMESYNCMODE,
        TIME_SYNC_STATIC,
        TIME_SYNC_SNTP,
        TIME_SYNC_HOST
    };

    public enum UiAction
    {
        INVALID_UIACTION,
        UI_CLEAR_STATUS,
        UI_DISPLAY_STATUS
    };

    /// <summary>
    /// Values are positional: VOIP_CALL_STATE_IDLE is 3 and VOIP_CALL_STATE_ACTIVE is 13. The
    /// transfer states run without a gap from VOIP_CALL_STATE_XFER_INIT (19) to
    /// VOIP_CALL_STATE_XFER_WAIT (29), so a new state placed before them renumbers all of them.
    /// k_callState names this as its type.
    /// </summary>
    public enum VoIPCallState
    {
        INVALID_VOIPCALLSTATE,
        VOIP_CALL_STATE_INIT,
        VOIP_CALL_STATE_FAULT,
        VOIP_CALL_STATE_IDLE,
        VOIP_CALL_STATE_DIALTONE,
        VOIP_CALL_STATE_SILENT,
        VOIP_CALL_STATE_DIALING,
        VOIP_CALL_STATE_RINGBACK,
        VOIP_CALL_STATE_RINGING,
        VOIP_CALL_STATE_ANSWER_CALL,
        VOIP_CALL_STATE_BUSY,
        VOIP_CALL_STATE_REJECT,
        VOIP_CALL_STATE_INVALID_NUMBER,
        VOIP_CALL_STATE_ACTIVE,
        VOIP_CALL_STATE_ACTIVE_MUTED,
        VOIP_CALL_STATE_ON_HOLD,
        VOIP_CALL_STATE_WAITING_RING,
        VOIP_CALL_STATE_CONF_ACTIVE,
        VOIP_CALL_STATE_CONF_HOLD,
        VOIP_CALL_STATE_XFER_INIT,
        VOIP_CALL_STATE_XFER_SILENT,
        VOIP_CALL_STATE_XFER_REQ_DIALING,
        VOIP_CALL_STATE_XFER_PROCESS,
        VOIP_CALL_STATE_XFER_REPLACES_PROCESS,
        VOIP_CALL_STATE_XFER_ACTIVE,
        VOIP_CALL_STATE_XFER_RINGBACK,
        VOIP_CALL_STATE_XFER_ON_HOLD,
        VOIP_CALL_STATE_XFER_DECISION,
        VOIP_CALL_STATE_XFER_INIT_ERR,
        VOIP_CALL_STATE_XFER_WAIT
    };

    /// <summary>
    /// Values run from VOIP_CODEC_722 (1) to VOIP_CODEC_7231 (5), and the digits in a name are not
    /// its value. k_codecPriority carries an array of these values.
    /// </summary>
    public enum VoIPCodecs
    {
        INVALID_VOIPCODECS,
        VOIP_CODEC_722,
        VOIP_CODEC_711U,
        VOIP_CODEC_711A,
        VOIP_CODEC_729AB,
        VOIP_CODEC_7231
    };

    public enum VoIPEthDuplex
    {
        INVALID_VOIPETHDUPLEX,
        VOIP_ETH_HALF,
        VOIP_ETH_FULL
    };

    /// <summary>
    /// VOIP_ETH_AUTO comes last at 3, after the fixed speeds at 1 and 2.
    /// </summary>
    public enum VoIPEthSpeed
    {
        INVALID_VOIPETHSPEED,
        VOIP_ETH_10,
        VOIP_ETH_100,
        VOIP_ETH_AUTO
    };

    /// <summary>
    /// Going by the member comments, the enum value is not the CoS. BACKGROUND (1) carries CoS 1
    /// and BEST_EFFORT (2) carries CoS 0; from EXCELLENT_EFFORT on, the CoS is the value minus one,
    /// so NETWORK_PRIORITY_VOICE is 6 with CoS 5. Converting needs an explicit map, not a cast or a
    /// plain subtraction.
    /// </summary>
    public enum VoIPL2QoS
    {
        /// <summary>
        /// Invalid value
        /// </summary>
        INVALID_VOIPL2QOS,
        /// <summary>
        /// CoS = 1
        /// </summary>
        NETWORK_PRIORITY_BACKGROUND,
        /// <summary>
        /// CoS = 0
        /// </summary>
        NETWORK_PRIORITY_BEST_EFFORT,
        /// <summary>
        /// CoS = 2
        /// </summary>
        NETWORK_PRIORITY_EXCELLENT_EFFORT,
        /// <summary>
        /// CoS = 3
        /// </summary>
        NETWORK_PRIORITY_CRITICAL_APPLICATIONS,
        /// <summary>
        /// CoS = 4
        /// </summary>
        NETWORK_PRIORITY_VIDEO,
        /// <summary>
        /// CoS = 5
        /// </summary>
        NETWORK_PRIORITY_VOICE,
        /// <summary>
        /// CoS = 6
        /// </summary>
        NETWORK_PRIORITY_INTERNETWORK_CONTROL,
        /// <summary>
        /// CoS = 7
        /// </summary>
        NETWORK_PRIORITY_CONTROL,
    };

    /// <summary>
    /// Values run from VOIP_PROMPT_NONE (1) to VOIP_PROMPT_8021X_IN_PROGRESS (40). k_cardStat names
    /// this as its type.
    /// </summary>
    public enum VoIPPrompt
    {
        INVALID_VOIPPROMPT,
        VOIP_PROMPT_NONE,
        VOIP_PROMPT_STARTING,
        VOIP_PROMPT_REGISTERING,
        VOIP_PROMPT_NOT_REGISTERED,
        VOIP_PROMPT_REGISTERED,
        VOIP_PROMPT_SIP_USER_NOT_CONFIGURED,
        VOIP_PROMPT_ENTER_NUMBER,
        VOIP_PROMPT_CONNECTING,
        VOIP_PROMPT_INCOMING_CALL_FROM,
        VOIP_PROMPT_PEER_BUSY,
        VOIP_PROMPT_CALL_CANNOT_BE_COMPLETED,
        VOIP_PROMPT_ON_HOLD,
        VOIP_PROMPT_CALL_ON_HELD,
        VOIP_PROMPT_CONFERENCE,
        VOIP_PROMPT_CONFERENCE_ON_HOLD,
        VOIP_PROMPT_CONNECTED,
        VOIP_PROMPT_CONNECTED_MUTED,
        VOIP_PROMPT_AUTH_FAILURE,
        VOIP_PROMPT_PROXY_NOT_CONFIGURED,
        VOIP_PROMPT_NETWORK_INIT,
        VOIP_PROMPT_DHCP_IN_PROGRESS,
        VOIP_PROMPT_NETWORK_LINK_DOWN,
        VOIP_PROMPT_NETWORK_LINK_UP,
        VOIP_PROMPT_IPADDR_CONFLICT,
        VOIP_PROMPT_NETWORK_CONFIGURED,
        VOIP_PROMPT_CODEC_NEGOTIATION_FAILURE,
        VOIP_PROMPT_UNEXPECTED_ERROR,
        VOIP_PROMPT_AUTH_USER_NOT_CONFIGURED,
        VOIP_PROMPT_AUTH_PASSWORD_NOT_CONFIGURED,
        VOIP_PROMPT_DND,
        VOIP_PROMPT_INVALID_NUMBER,
        VOIP_PROMPT_TEMP_UNAVAILABLE,
        VOIP_PROMPT_DECLINED,
        VOIP_PROMPT_SERVICE_UNAVAILABLE,
        VOIP_PROMPT_FORBIDDEN,
        VOIP_PROMPT_BEING_XFER_TO,
        VOIP_PROMPT_XFER_IN_PROCESS,
        VOIP_PROMPT_XFER_TIME_OUT,
        VOIP_PROMPT_PROXY_UNAVAILABLE,
        VOIP_PROMPT_8021X_IN_PROGRESS
    };

    /// <summary>
    /// VOIP_UNREGISTER is 1 and VOIP_REGISTERED is 2, so zero means the status is unknown rather
    /// than unregistered.
    /// </summary>
    public enum VoIPRegStatus
    {
        INVALID_VOIPREGSTATUS,
        VOIP_UNREGISTER,
        VOIP_REGISTERED
    };

    /// <summary>
    /// Each value is a list position from 1 to 42 and encodes no UTC offset, so the offset cannot
    /// be worked out from the number.
    /// </summary>
    public enum VoIPTimeZone
    {
        INVALID_VOIPTIMEZONE,
        TIME_ZONE_ENIWETOK_KWAJALEIN,
        TIME_ZONE_MIDWAY_ISLAND_SAMOA,
        TIME_ZONE_HAWAII,
        TIME_ZONE_ALASKA,
        TIME_ZONE_PACIFIC_TIME_US_CANADA,
        TIME_ZONE_ARIZONA,
        TIME_ZONE_MOUNTAIN_TIME_US_CANADA,
        TIME_ZONE_CENTRAL_TIME_US_CANADA,
        TIME_ZONE_MEXICO_CITY_TEGUCIGALPA,
        TIME_ZONE_BOGOTA_LIMA_QUITO,
        TIME_ZONE_EASTERN_TIME_US_CANADA,
        TIME_ZONE_INDIANA_EAST,
        TIME_ZONE_ATLANTIC_TIME_US_CANADA,
        TIME_ZONE_CARACAS_LA_PAZ,
        TIME_ZONE_NEWFOUNDLAND,
        TIME_ZONE_BRASILIA,
        TIME_ZONE_BUENOS_AIRES_GEORGETOWN,
        TIME_ZONE_MID_ATLANTIC,
        TIME_ZONE_AZORES_CAPE_VERDE_IS,
        TIME_ZONE_CASABLANCA_MONROVIA,
        TIME_ZONE_DUBLIN_EDINBURGH_LISBON_LONDON,
        TIME_ZONE_AMSTERDAM_BERLIN_BERN_ROME_STOCKHOLM_VIENNA,
        TIME_ZONE_BELGRADE_BRATISLAVE_BUDAPEST_LJUBLJANA_PRAGUE,
        TIME_ZONE_BRUSSELS_COPENHAGEN_MADRID_PARIS_VILNIUS,
        TIME_ZONE_SARAJEVO_SKOPJE_SOFIJA_WARSAW_ZAGREB,
        TIME_ZONE_ATHENS_BUCHAREST_CAIRO_ISTANBUL_MINSK,
        TIME_ZONE_HARARE_HELSINKI_JERUSALEM_PRETORIA_RIGA_TALLINN,
        TIME_ZONE_BAGHDAD_KUWAIT_RIYADH,
        TIME_ZONE_MOSCOW_ST_PETERSBURG_VOLGOGRAD,
        TIME_ZONE_TEHRAN,
        TIME_ZONE_ABU_DHABI_BAKU_MUSCAT_TBILIST,
        TIME_ZONE_KABUL,
        TIME_ZONE_EKATERINBURG_ISLAMABAD_KARACHI_TASHIKENT,
        TIME_ZONE_NEW_DELHI,
        TIME_ZONE_ASTANA_ALMATY_COLOMBO_DHAKA,
        TIME_ZONE_BANGKOK_HANOI_JAKARTA,
        TIME_ZONE_BEIJING_HONGKONG_SINGAPORE_TAIPEI,
        TIME_ZONE_SEOUL_TOKOYO_YAKUTSK,
        TIME_ZONE_ADELAIDE_DARWIN,
        TIME_ZONE_CANBERRA_GUAM_PORT_MORESBY_VLADIVOSTOK,
        TIME_ZONE_MAGADAN_SOLOMON_ISLANDS,
        TIME_ZONE_FIJI_KAMCHATKA_MARSHALL_ISLANDS_WILLINGTON
    }
}
